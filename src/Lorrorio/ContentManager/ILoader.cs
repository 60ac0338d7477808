/*
 * Generic loader contract that returns a TaskEnumerator of T for an asset id and its configured
 * item, with an optional version and CRC that both default to zero.
 */
using Lorrorio.Unity.BuildTools;
using Lorrorio.Core.Generic;

namespace Lorrorio.ContentManager
{
    internal interface ILoader<T>
    {
        TaskEnumerator<T> Load(string aAssetId, ConfiguredItem aConfiguredItem, ConfiguredItemStorageId aConfiguredItemStorageId, int version = 0, uint crc = 0);
    }
}
