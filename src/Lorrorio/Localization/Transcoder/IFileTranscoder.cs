/*
 * Declares FileTranscoderSource, with json as 0 and shub as 1, and a file transcoder that maps an
 * input path to an output path or parses one file into LocalizationData.
 */
using Lorrorio.Localization.Data;

namespace Lorrorio.Localization.Transcoder
{
    public enum FileTranscoderSource
    {
        json,
        shub
    }
    public interface IFileTranscoder : ITranscoder
    {
        FileTranscoderSource Source { get; }

        bool Transcode(string inputPath, string outputPath);

        LocalizationData ParseToLocalizationData(string filePath);
    }
}
