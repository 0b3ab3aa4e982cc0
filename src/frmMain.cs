/*
 * Compares two folder trees on a worker thread and lists, in a grid bound to a DataTable, the
 * files and subfolders found on only one side. The Compare button checks both paths, stores them
 * with a trailing backslash in currentFirstFolder and currentSecondFolder, sets doProcess and
 * starts InitiateProcess, which runs the recursive StartProcess. Each discrepancy is sent back to
 * the UI thread through Invoke into addDiscrepency. Pressing the button again clears doProcess,
 * which StartProcess checks each time it enters a folder. The context-menu handlers copy files
 * listed only under Folder 1 into the second folder, building paths from the folder fields of the
 * last compare.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace FolderCompareFiles
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Matches addDiscrepency's signature so the worker can pass it to Invoke with five
        /// arguments.
        /// </summary>
        public delegate void updateResults(string eventType, string folderFile1, string folderFile2, string folder1, string folder2);
        /// <summary>
        /// Shared by updateCompareBtnText and showMessageBox, so both can be invoked with one
        /// string argument.
        /// </summary>
        public delegate void updateBtnText(string newText);
        /// <summary>
        /// Set true when a compare starts and false by Stop. StartProcess returns at once when it
        /// is false, so a stop takes effect at the next folder entered.
        /// </summary>
        bool doProcess = false;
        /// <summary>
        /// Column lookups by name in this table ignore case when there is no exact match, so the
        /// handlers' "folder 1" finds the "Folder 1" column.
        /// </summary>
        DataTable dtResults = new DataTable();
        /// <summary>
        /// Holds the compared root with a trailing backslash. The copy handlers reuse it to rebuild
        /// destination paths.
        /// </summary>
        private string currentFirstFolder = "";
        private string currentSecondFolder = "";

        public frmMain()
        {
            InitializeComponent();
            // These column names are the keys addDiscrepency and the copy handlers write and read,
            // so the "Discrepency" spelling must match everywhere.
            dtResults.Columns.Add("Discrepency");
            dtResults.Columns.Add("Folder 1");
            dtResults.Columns.Add("Folder 2");
            dtResults.Columns.Add("Action");

        }

        /// <summary>
        /// Invoked from the worker when the scan ends. It re-enables the button that Stop disabled.
        /// </summary>
        public void updateCompareBtnText(string newText)
        {
            btnCompareFolders.Text = newText;
            btnCompareFolders.Enabled = true;
        }
        public void showMessageBox(string messageText)
        {
            MessageBox.Show(this, "Done", "Copy finished", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// "1" fills the first box and any other value fills the second. Cancelling the dialog
        /// leaves both boxes unchanged.
        /// </summary>
        private void getFolder(string targetTextBox)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();

            if (fbd.ShowDialog() == DialogResult.OK)
            {
                if (targetTextBox == "1")
                {
                    txtFolder1.Text = fbd.SelectedPath;
                }
                else
                {
                    txtFolder2.Text = fbd.SelectedPath;
                }
            }
        }

        private void btnSelect1_Click(object sender, EventArgs e)
        {
            this.getFolder("1");
        }

        private void btnSelect2_Click(object sender, EventArgs e)
        {
            this.getFolder("2");
        }

        private void frmMain_Load(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Runs on the UI thread through Invoke. The type is matched in lowercase: "file missing"
        /// stores the two file paths and "missing folder" the two folder paths. Any other type adds
        /// no row. The stored label "Missing file" is the text the copy handlers look for.
        /// </summary>
        public void addDiscrepency(string type, string folder1FileName, string folder2FileName, string folder1FolderName, string folder2FolderName)
        {
            DataRow newDr = dtResults.NewRow();
            switch (type.ToLower())
            {
                case "file missing":
                    newDr["Discrepency"] = "Missing file";
                    newDr["Folder 1"] = folder1FileName;
                    newDr["Folder 2"] = folder2FileName;
                    dtResults.Rows.Add(newDr);
                    dgvResults.Refresh();
                    break;
                case "missing folder":
                    newDr["Discrepency"] = "Folder missing";
                    newDr["Folder 1"] = folder1FolderName;
                    newDr["Folder 2"] = folder2FolderName;
                    dtResults.Rows.Add(newDr);
                    dgvResults.Refresh();
                    break;

                default:
                    break;
            }
        }
        /// <summary>
        /// The button text doubles as state: it reads "Stop" only while a scan is running.
        /// </summary>
        private void btnCompareFolders_Click(object sender, EventArgs e)
        {
            if (btnCompareFolders.Text == "Stop")
            {
                doProcess = false;
                btnCompareFolders.Text = "Compare folders";
                // Enabled again when the worker, which finishes its current folder first, reports.
                btnCompareFolders.Enabled = false;
            }
            else
            {
                if (!Directory.Exists(txtFolder1.Text))
                {
                    MessageBox.Show("Folder 1 does not exist", "Does not exist", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (!Directory.Exists(txtFolder2.Text))
                {
                    MessageBox.Show("Folder 2 does not exist", "Does not exist", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Each run reuses the same table, so old results are cleared before it is bound
                // again.
                dtResults.Rows.Clear();
                dgvResults.DataSource = dtResults;
                currentFirstFolder = txtFolder1.Text;
                currentSecondFolder = txtFolder2.Text;

                // The trailing backslash lets StartProcess strip the root with a string replace
                // and build child paths by concatenation. For example, "C:\A" becomes "C:\A\", and
                // "C:\A\x.txt" then reduces to "x.txt". Empty text cannot reach this index,
                // because Directory.Exists("") is false.
                if (currentFirstFolder[currentFirstFolder.Length - 1] != '\\')
                {
                    currentFirstFolder = currentFirstFolder + "\\";
                }
                if (currentSecondFolder[currentSecondFolder.Length - 1] != '\\')
                {
                    currentSecondFolder = currentSecondFolder + "\\";
                }

                doProcess = true;
                btnCompareFolders.Text = "Stop";
                Thread t = new Thread(new ThreadStart(this.InitiateProcess));
                // A background thread ends with the application when the window is closed.
                t.IsBackground = true;
                t.Start();
            }

        }
        /// <summary>
        /// Runs on a worker thread, so every control update goes through Invoke. The button is
        /// reset and the box shown whether the scan finished or was stopped. Once the window is
        /// closed, Invoke throws and the scan ends.
        /// </summary>
        void InitiateProcess()
        {
            try
            {
                // The roots are passed as both folder and base, so keys stay relative to the roots
                // at every depth.
                StartProcess(currentFirstFolder, currentSecondFolder, currentFirstFolder, currentSecondFolder);
                this.Invoke(new updateBtnText(updateCompareBtnText), "Compare folders");
                this.Invoke(new updateBtnText(showMessageBox), "");
            }
            catch (InvalidOperationException) when (!IsHandleCreated)
            {
            }
        }


        /// <summary>
        /// Compares one folder pair, then recurses. A file's key is its path lowercased with the
        /// lowercased base replaced by "", so equal relative paths match without regard to case.
        /// With roots "c:\a\" and "c:\b\", "C:\A\Sub\X.txt" and "c:\b\sub\x.txt" both become
        /// "sub\x.txt".
        /// </summary>
        public void StartProcess(string folder1, string folder2, string folder1BaseDirectory, string folder2BaseDirectory)
        {
            if (!doProcess)
            {
                return;
            }

            // The base is lowercased because each path is lowercased before the replace. Replace
            // removes every occurrence of the base in a path, not only the leading one.
            folder1BaseDirectory = folder1BaseDirectory.Trim().ToLower();
            folder2BaseDirectory = folder2BaseDirectory.Trim().ToLower();
            string[] folder1Files;
            string[] folder2Files;
            try
            {
                folder1Files = Directory.GetFiles(folder1);
                folder2Files = Directory.GetFiles(folder2);
            }
            catch (UnauthorizedAccessException)
            {
                // A folder that cannot be read, e.g. a protected system folder, is skipped.
                return;
            }
            // Keys are sorted relative names; values keep the full paths that are shown in the
            // grid.
            SortedList<string, string> folder1FilesSortedList = new SortedList<string, string>();
            SortedList<string, string> folder2FilesSortedList = new SortedList<string, string>();
            SortedList<string, int> processedFilesSortedList = new SortedList<string, int>();
            for (int i = 0; i < folder1Files.Length; i++)
            {
                string currentFileName = folder1Files[i].ToLower().Replace(folder1BaseDirectory, "");
                folder1FilesSortedList.Add(currentFileName, folder1Files[i]);

            }
            for (int i = 0; i < folder2Files.Length; i++)
            {
                string currentFileName = folder2Files[i].ToLower().Replace(folder2BaseDirectory, "");
                folder2FilesSortedList.Add(currentFileName, folder2Files[i]);
            }
            // Reports files in folder 1 whose relative name is absent from folder 2, with the path
            // in the Folder 1 column.
            for (int i = 0; i < folder1FilesSortedList.Count; i++)
            {
                if (!folder2FilesSortedList.Keys.Contains(folder1FilesSortedList.Keys[i]))
                {
                    this.Invoke(new updateResults(addDiscrepency), "file missing", folder1FilesSortedList[folder1FilesSortedList.Keys[i]], "", "", "");
                    processedFilesSortedList.Add(folder1FilesSortedList.Keys[i], 0);
                }
            }
            // Reports files in folder 2 with no counterpart of the same relative name in folder 1,
            // with the path in the Folder 2 column.
            for (int i = 0; i < folder2FilesSortedList.Count; i++)
            {
                if (!processedFilesSortedList.Keys.Contains(folder2FilesSortedList.Keys[i]) && !folder1FilesSortedList.Keys.Contains(folder2FilesSortedList.Keys[i]))
                {
                    this.Invoke(new updateResults(addDiscrepency), "file missing", "", folder2FilesSortedList[folder2FilesSortedList.Keys[i]], "", "");
                }
            }

            string[] folder1Directories = Directory.GetDirectories(folder1);
            string[] folder2Directories = Directory.GetDirectories(folder2);
            List<string> folder1RelativeDirs = new List<string>();
            for (int i = 0; i < folder1Directories.Length; i++)
            {
                folder1RelativeDirs.Add(folder1Directories[i].ToLower().Replace(folder1BaseDirectory, ""));
            }
            List<string> folder2RelativeDirs = new List<string>();
            for (int i = 0; i < folder2Directories.Length; i++)
            {
                folder2RelativeDirs.Add(folder2Directories[i].ToLower().Replace(folder2BaseDirectory, ""));
            }
            List<string> processedDirs = new List<string>();
            List<string> skippedDirs = new List<string>();

            // A subfolder present only under folder 1 is reported and added to skippedDirs, so its
            // contents are not listed. Every folder 1 subfolder also goes on processedDirs.
            for (int i = 0; i < folder1RelativeDirs.Count; i++)
            {
                if (!folder2RelativeDirs.Contains(folder1RelativeDirs[i]))
                {
                    // The reported path is the lowercased base plus the relative name, so it
                    // appears in lowercase.
                    this.Invoke(new updateResults(addDiscrepency), "missing folder", "", "", folder1BaseDirectory + folder1RelativeDirs[i], "");
                    skippedDirs.Add(folder1RelativeDirs[i]);
                }
                processedDirs.Add(folder1RelativeDirs[i]);
            }
            for (int i = 0; i < folder2RelativeDirs.Count; i++)
            {
                if (!processedDirs.Contains(folder2RelativeDirs[i]) && !folder1RelativeDirs.Contains(folder2RelativeDirs[i]))
                {
                    this.Invoke(new updateResults(addDiscrepency), "missing folder", "", "", "", folder2BaseDirectory + folder2RelativeDirs[i]);
                    skippedDirs.Add(folder2RelativeDirs[i]);
                }
            }
            // Recursion follows only folder 1's subfolders that also exist in folder 2. The child
            // paths are rebuilt from the lowercased bases, so below the top level the listed paths
            // carry the lowercased root.
            for (int i = 0; i < folder1RelativeDirs.Count; i++)
            {
                if (!skippedDirs.Contains(folder1RelativeDirs[i]))
                {
                    this.StartProcess(folder1BaseDirectory + folder1RelativeDirs[i], folder2BaseDirectory + folder1RelativeDirs[i], folder1BaseDirectory, folder2BaseDirectory);
                }
            }
        }

        /// <summary>
        /// Copies the files of the selected rows whose Folder 1 path has no counterpart in folder
        /// 2.
        /// </summary>
        private void moveFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // SortedList rejects duplicate keys; the empty catch drops repeats, so a row picked
            // both as a row and through its cells is handled once, in ascending table order. Grid
            // indices follow the grid's sort order, so each row is looked up in the table.
            SortedList<int, int> rowsToMove = new SortedList<int, int>();
            for (int i = 0; i < dgvResults.SelectedRows.Count; i++)
            {

                try
                {
                    rowsToMove.Add(dtResults.Rows.IndexOf(((DataRowView)dgvResults.SelectedRows[i].DataBoundItem).Row), 0);
                }
                catch {}
            }
            for (int i = 0; i < dgvResults.SelectedCells.Count; i++)
            {
                try
                {
                    rowsToMove.Add(dtResults.Rows.IndexOf(((DataRowView)dgvResults.SelectedCells[i].OwningRow.DataBoundItem).Row), 0);
                }
                catch  {}
            }
            for (int i = 0; i < rowsToMove.Count; i++)
            {
                try
                {
                    // Only rows with a Folder 1 path, an empty Folder 2 and the label "missing
                    // file" are copied. Folder rows and files found only in folder 2 are left
                    // unchanged, including their Action.
                    if (dtResults.Rows[rowsToMove.Keys[i]]["folder 1"].ToString().Trim() != "" && dtResults.Rows[rowsToMove.Keys[i]]["folder 2"].ToString().Trim() == "" && dtResults.Rows[rowsToMove.Keys[i]]["Discrepency"].ToString().ToLower().Trim() == "missing file")
                    {
                        // The destination is the lowercased source path with the root removed,
                        // appended to the second root. "C:\A\sub\X.txt" with root "C:\A\" becomes
                        // "D:\B\sub\x.txt", so the copy gets a lowercase name.
                        string destinationFileName = currentSecondFolder + dtResults.Rows[rowsToMove.Keys[i]]["folder 1"].ToString().Trim().ToLower().Replace(currentFirstFolder.ToLower().Trim(), "");
                        // File.Copy without overwrite throws when the destination already exists.
                        // The parent folder exists, because files are only listed inside folders
                        // present on both sides. Any exception is written to Action.
                        File.Copy(dtResults.Rows[rowsToMove.Keys[i]]["folder 1"].ToString().Trim(), destinationFileName);
                        dtResults.Rows[rowsToMove.Keys[i]]["Action"] = "Moved successfully";
                    }
                }
                catch (Exception ex)
                {
                    dtResults.Rows[rowsToMove.Keys[i]]["Action"] = "Error moving file: " + ex.Message;
                }
            }
            // Repaints the grid so the updated Action values appear.
            dgvResults.Refresh();

        }


        /// <summary>
        /// Uses the same copy rule as the selection handler, but runs over every row in the table
        /// whatever is selected.
        /// </summary>
        private void copyAllFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dtResults.Rows.Count; i++)
            {
                if (dtResults.Rows[i]["folder 1"].ToString().Trim() != "" && dtResults.Rows[i]["folder 2"].ToString().Trim() == "" && dtResults.Rows[i]["Discrepency"].ToString().ToLower().Trim() == "missing file")
                {
                    try
                    {
                        string destinationFileName = currentSecondFolder + dtResults.Rows[i]["folder 1"].ToString().Trim().ToLower().Replace(currentFirstFolder.ToLower().Trim(), "");
                        File.Copy(dtResults.Rows[i]["folder 1"].ToString().Trim(), destinationFileName);
                        dtResults.Rows[i]["Action"] = "Moved successfully";
                    }
                    catch (Exception ex)
                    {
                        dtResults.Rows[i]["Action"] = "Error moving file: " + ex.Message;
                    }
                }
            }
            dgvResults.Refresh();

        }
    }
}
