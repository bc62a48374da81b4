/*
 * Wraps a submission for interop callers. This returns the underlying ISubmission, and four
 * save/load method pairs move its data, original data, node data and messages to and from files at
 * a caller-supplied path.
 */
using System;
using BranoMex.Hydra.CrossPlatform;
using System.Runtime.InteropServices;

namespace EvvaRex.SalesGear.Interop.Work
{
    [ComVisible(true)]
    [Guid("7CFC66B3-D15B-414e-AC6A-B6800E6D47BA")]
    public interface ISubmissionInterop : IHYCrossPlatformInterface
    {
        ISubmission This { get; }
        bool NewSubmission { get; }
        void SaveDataToFile(string path);
        void LoadDataFromFile(string path);
        void SaveOriginalDataToFile(string path);
        void LoadOriginalDataFromFile(string path);
        void SaveNodeDataToFile(string path);
        void LoadNodeDataFromFile(string path);
        void SaveMessagesToFile(string path);
        void LoadMessagesFromFile(string path);
    }
}
