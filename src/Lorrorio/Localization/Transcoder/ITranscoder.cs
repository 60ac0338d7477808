/*
 * Base transcoder contract: a support flag, a support check that returns a bool, and export of
 * LocalizationData to an output path.
 */
using Lorrorio.Localization.Data;

namespace Lorrorio.Localization.Transcoder
{
    public interface ITranscoder
    {
        bool IsSupported { get; }

        bool ExportData(LocalizationData data, string outputPath);
        bool ValidateSupported();
    }
}
