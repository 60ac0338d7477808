/*
 * Extends ITranscoder with a Transcode call that takes only an output path and returns a bool.
 */
using Lorrorio.Localization.Data;

namespace Lorrorio.Localization.Transcoder
{
    public interface IExternalSourceTranscoder : ITranscoder
    {
        bool Transcode(string outputPath);
    }
}
