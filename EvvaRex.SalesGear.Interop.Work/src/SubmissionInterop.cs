/*
 * Wraps a LegacySubmission so the interop host can check whether it holds data yet. It also moves
 * each of the four stored parts (Data, OriginalData, NodeData and Messages) to and from files
 * through their SaveToFile and LoadFromFile methods.
 */
using EvvaRex.SalesGear.Domain.Work.WorkItems;
using EvvaRex.SalesGear.Domain.Work.WorkItems.Info;

namespace EvvaRex.SalesGear.Interop.Work
{
    public class SubmissionInterop : WorkItemInterop<LegacySubmission, ISubmission>, ISubmissionInterop
    {
        public SubmissionInterop(LegacySubmission workItem) : base(workItem) { }

        public bool NewSubmission
        {
            get
            {
                // True when there is no data holder, no payload inside it, or a zero-length
                // payload. For example, a Data object whose payload is empty still counts as new.
                return (Class.Data == null || Class.Data.Data == null || Class.Data.Data.Length == 0);
            }
        }

        public void SaveDataToFile(string fileName)
        {
            // Requires Class.Data to be non-null; the file name is passed through unchanged.
            Class.Data.SaveToFile(fileName);
        }

        public void LoadDataFromFile(string path)
        {
            Class.Data.LoadFromFile(path);
        }

        public void SaveOriginalDataToFile(string path)
        {
            Class.OriginalData.SaveToFile(path);
        }

        public void LoadOriginalDataFromFile(string path)
        {
            Class.OriginalData.LoadFromFile(path);
        }

        public void SaveNodeDataToFile(string path)
        {
            Class.NodeData.SaveToFile(path);
        }

        public void LoadNodeDataFromFile(string path)
        {
            Class.NodeData.LoadFromFile(path);
        }

        public void SaveMessagesToFile(string path)
        {
            Class.Messages.SaveToFile(path);
        }

        public void LoadMessagesFromFile(string path)
        {
            Class.Messages.LoadFromFile(path);
        }

        ISubmission ISubmissionInterop.This
        {
            get { return This; }
        }
    }
}
