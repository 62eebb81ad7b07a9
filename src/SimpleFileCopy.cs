/*
 * Copies a file the user picks to a location the user picks, using a standard open dialog and then
 * a save dialog. The whole operation runs in the constructor, and cancelling either dialog ends it
 * without copying anything.
 */
using System.IO;
using System.Windows.Forms;

namespace GALVEFEN.WinSonicRec
{
    public class SimpleFileCopy
    {
        public SimpleFileCopy()
        {
            string csvWritePath;
            //  do not change name of directory or file without exploring consequences
            string csvInitialPath = @"C:";
            string nameOnly;
            string sourcePath = SelectTextFile(csvInitialPath);
            if (sourcePath != null)
            {
                nameOnly = Path.GetFileName(sourcePath);
                // The save dialog opens in the source file's folder with the source file name
                // already filled in.
                csvWritePath = SaveTextFile(Path.GetDirectoryName(sourcePath), nameOnly);
                if (csvWritePath != null)
                {
                    // The final true lets the copy overwrite an existing file at the chosen
                    // destination.
                    File.Copy(sourcePath, csvWritePath, true);
                }
            }
        }
        /// <summary>
        /// Returns the chosen path, or null when the dialog is closed without OK.
        /// </summary>
        private string SelectTextFile(string initialDirectory)
        {   //  get path/filname of file used in sonicRec setup worksheet
            string sPath;
            OpenFileDialog openFileDialog = new OpenFileDialog();

            openFileDialog.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
            openFileDialog.InitialDirectory = initialDirectory;
            openFileDialog.Title = "Select a text file";

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                sPath = openFileDialog.FileName;
            }
            else
            {
                sPath = null;
            }
            return sPath;
        }
        /// <summary>
        /// Returns the chosen destination, or null when the user cancels, which the constructor
        /// treats as "do not copy".
        /// </summary>
        private string SaveTextFile(string initialDirectory, string fileName)
        {   //  get path/filname of file used in sonicRec setup worksheet
            string sPath;
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.FileName = fileName;
            saveFileDialog.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
            saveFileDialog.InitialDirectory = initialDirectory;
            saveFileDialog.Title = "Select a text file";

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                sPath = saveFileDialog.FileName;
            }
            else
            {
                sPath = null;
            }
            return sPath;
        }
    }
}
