/*
 * Static helpers that save and restore a DevExpress grid view layout to a file or to a string, all
 * going through the view's stream-based layout methods. The overloads without options pass null as
 * the layout options.
 */
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Utils;
using System.IO;

namespace EvvaRex.SalesGear.Windows.Core
{
    public static class ViewSetttings
    {
        public static void RestoreLayoutFromFile(BaseView view, string fileName)
        {
            RestoreLayoutFromFile(view, fileName, null); 
        }

        public static void RestoreLayoutFromFile(BaseView view, string fileName, OptionsLayoutBase options)
        {
            // Opening a missing file throws before the view is touched, and the stream is closed
            // once the restore returns.
            using (FileStream s = File.OpenRead(fileName))
                view.RestoreLayoutFromStream(s, options);
        }

        public static void RestoreLayoutFromString(BaseView view, string data)
        {
            RestoreLayoutFromString(view, data, null);
        }

        public static void RestoreLayoutFromString(BaseView view, string data, OptionsLayoutBase options)
        {
            using (var s = new MemoryStream())
            using (StreamWriter sw = new StreamWriter(s))
            {
                // AutoFlush pushes the text into the memory stream on each Write, so the stream
                // holds the data before it is rewound and read.
                sw.AutoFlush = true;
                sw.Write(data);
                s.Seek(0, SeekOrigin.Begin);
                view.RestoreLayoutFromStream(s, options);
            }
        }


        public static void SaveLayoutToFile(BaseView view, string fileName)
        {
            SaveLayoutToFile(view, fileName, null);
        }

        public static void SaveLayoutToFile(BaseView view, string fileName, OptionsLayoutBase options)
        {
            using (FileStream s = File.Create(fileName))
                view.SaveLayoutToStream(s, options);
        }

        public static string SaveLayoutToString(BaseView view)
        {
            return SaveLayoutToString(view, null);
        }

        public static string SaveLayoutToString(BaseView view, OptionsLayoutBase options)
        {
            using (var s = new MemoryStream())
            {
                view.SaveLayoutToStream(s, options);
                // Saving leaves the position at the end, so without this rewind the reader would
                // return an empty string.
                s.Seek(0, SeekOrigin.Begin);

                using (var sr = new StreamReader(s))
                    return sr.ReadToEnd();
            }
        }
    }
}
