/*
 * Drives the folder-compare form end to end through its real controls. Each test builds a small
 * pair of folders under a fresh temp root, fills the two path boxes, clicks the compare button,
 * and reads the grid's bound DataTable. A timer started in the constructor closes every other open
 * form and records its caption, so message boxes never block and tests can assert on them. Scan
 * results come back through the message loop, so WaitForDone pumps events until a given caption is
 * recorded. The copy tests then click grid context-menu items and check both the disk and each
 * row's Action cell.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace FolderCompareFiles.Tests
{
    /// <summary>
    /// Drives a shown frmMain as a user does. All tests stay in this class so they run one at a time.
    /// </summary>
    public class FrmMainTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own tree here, and
        /// Dispose deletes it recursively.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "fcf" + Guid.NewGuid().ToString("N"));
        readonly string folder1;
        readonly string folder2;
        readonly frmMain form = new frmMain();
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread whenever messages are pumped, including
        /// inside a message box's modal loop, so a shown box closes within about one 50 ms tick.
        /// </summary>
        readonly System.Windows.Forms.Timer boxCloser = new System.Windows.Forms.Timer { Interval = 50 };
        // Captions of the message boxes the timer closed, in order.
        readonly List<string> boxes = new List<string>();

        public FrmMainTests()
        {
            folder1 = Path.Combine(root, "one");
            folder2 = Path.Combine(root, "two");
            Directory.CreateDirectory(folder1);
            Directory.CreateDirectory(folder2);
            boxCloser.Tick += (s, e) =>
            {
                // ToList takes a snapshot first, because Close removes the form from
                // Application.OpenForms while the loop is running; the main form itself is
                // excluded.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                {
                    boxes.Add(box.Text);
                    box.Close();
                }
            };
            boxCloser.Start();
            // Showing the form creates its window handle, which the worker's Invoke calls need.
            form.Show();
        }

        public void Dispose()
        {
            boxCloser.Dispose();
            form.Dispose();
            Directory.Delete(root, true);
        }

        Button CompareButton => (Button)form.Controls["btnCompareFolders"];
        DataGridView Grid => (DataGridView)form.Controls["dgvResults"];
        /// <summary>
        /// Reads the DataTable rather than the grid rows, so the result follows table order even
        /// after the grid is sorted; it is empty before the first compare binds a source.
        /// </summary>
        List<DataRow> Rows => Grid.DataSource == null ? new List<DataRow>() : ((DataTable)Grid.DataSource).Rows.Cast<DataRow>().ToList();

        // Creates files under root; a name ending in "/" is a folder.
        void Make(params string[] names)
        {
            foreach (string name in names)
            {
                string path = Path.Combine(root, name);
                // For example, "one/only1/" makes an empty folder, while "one/sub/deep.txt"
                // creates "one/sub" and writes a file whose content is "one/sub/deep.txt", which
                // later checks compare against copied content.
                if (name.EndsWith("/"))
                    Directory.CreateDirectory(path);
                else
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    File.WriteAllText(path, name);
                }
            }
        }

        void ClickCompare(string first, string second)
        {
            form.Controls["txtFolder1"].Text = first;
            form.Controls["txtFolder2"].Text = second;
            // PerformClick runs the Click handler synchronously on this thread.
            CompareButton.PerformClick();
        }

        // The worker thread reports through Invoke, so the test thread pumps until the "Done" box came and went.
        void WaitForDone()
        {
            DateTime deadline = DateTime.Now.AddSeconds(30);
            while (!boxes.Contains("Copy finished"))
            {
                // Fails the test after 30 seconds instead of hanging the run.
                Assert.True(DateTime.Now < deadline, "the scan did not finish");
                // DoEvents runs the worker's queued Invoke calls and lets the timer close the box
                // being waited for.
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        void ClickMenu(string name) => Grid.ContextMenuStrip.Items[name].PerformClick();

        // Paths are joined with backslashes by the program; compare them with forward slashes only.
        static string Norm(object path) => path.ToString().Replace('\\', '/').Replace("//", "/");
        string Under(string name) => Norm(Path.Combine(root, name));
        /// <summary>
        /// Single throws when no row, or more than one row, names the path in either column, so
        /// each lookup also checks that the path is unique.
        /// </summary>
        DataRow RowOf(string name) => Rows.Single(r => Norm(r["Folder 1"]) == Under(name) || Norm(r["Folder 2"]) == Under(name));
        /// <summary>
        /// A missing Folder 2 cell is DBNull, which prints as empty, so a file found only in folder
        /// 1 reads "Missing file|&lt;root&gt;/one/x.txt|".
        /// </summary>
        static string Describe(DataRow r) => r["Discrepency"] + "|" + Norm(r["Folder 1"]) + "|" + Norm(r["Folder 2"]);

        [Fact]
        public void CompareListsWhatIsOnOneSideOnly()
        {
            // both.txt exists on both sides and gives no row; sub exists on both sides and gives
            // no folder row, but the scan descends into it and reports deep.txt.
            Make("one/x.txt", "two/y.txt", "one/both.txt", "two/both.txt", "one/only1/", "two/only2/", "one/sub/deep.txt", "two/sub/");

            ClickCompare(folder1, folder2);
            // The button reads Stop while the scan runs.
            Assert.Equal("Stop", CompareButton.Text);
            WaitForDone();

            Assert.Equal(new[]
            {
                "Missing file|" + Under("one/x.txt") + "|",
                "Missing file||" + Under("two/y.txt"),
                "Folder missing|" + Under("one/only1") + "|",
                "Folder missing||" + Under("two/only2"),
                "Missing file|" + Under("one/sub/deep.txt") + "|",
            }, Rows.Select(Describe));
            Assert.Equal("Compare folders", CompareButton.Text);
        }

        [Fact]
        public void CompareWarnsWhenEitherFolderIsMissing()
        {
            Make("one/x.txt");

            // Each call names a folder that does not exist, so each shows one box that the timer
            // closes, and no rows are bound.
            ClickCompare(Path.Combine(root, "none"), folder2);
            ClickCompare(folder1, Path.Combine(root, "none"));

            Assert.Equal(new[] { "Does not exist", "Does not exist" }, boxes);
            Assert.Empty(Rows);
            Assert.Equal("Compare Folders", CompareButton.Text);
        }

        [Fact]
        public void StopEndsTheDescent()
        {
            Make("one/x.txt", "one/sub/deep.txt", "two/sub/");

            ClickCompare(folder1, folder2);
            Assert.Equal("Stop", CompareButton.Text);
            // The user clicks Stop on seeing the first row, then Compare at once; the worker waits in that row's Invoke meanwhile.
            string afterCompareAgain = null;
            ((DataTable)Grid.DataSource).RowChanged += (s, e) =>
            {
                if (afterCompareAgain != null)
                    return;
                CompareButton.PerformClick();
                CompareButton.PerformClick();
                afterCompareAgain = CompareButton.Text;
            };
            WaitForDone();

            Assert.Equal("Compare folders", afterCompareAgain);
            Assert.Equal(new[] { "Missing file|" + Under("one/x.txt") + "|" }, Rows.Select(Describe));
            Assert.Equal("Compare folders", CompareButton.Text);
            Assert.True(CompareButton.Enabled);
        }

        [Fact]
        public void CopySelectedCopiesOnlyFolderOneFiles()
        {
            Make("one/Note.TXT", "one/b.txt", "two/y.txt");
            ClickCompare(folder1, folder2);
            WaitForDone();
            // Sorted as by a click on the header, so grid and table order differ.
            Grid.Sort(Grid.Columns["Folder 1"], System.ComponentModel.ListSortDirection.Ascending);
            Grid.ClearSelection();
            foreach (DataGridViewRow row in Grid.Rows)
                row.Selected = Norm(row.Cells["Folder 1"].Value) != Under("one/b.txt");

            ClickMenu("moveFileToolStripMenuItem");

            // Note.TXT lands as lowercase note.txt, b.txt is not copied, and the folder 2 row for
            // y.txt copies nothing.
            Assert.Equal(new[] { "note.txt", "y.txt" }, Directory.GetFiles(folder2).Select(Path.GetFileName).OrderBy(n => n));
            Assert.Equal("one/Note.TXT", File.ReadAllText(Path.Combine(folder2, "note.txt")));
            Assert.Equal("Moved successfully", RowOf("one/Note.TXT")["Action"]);
            Assert.Equal("", RowOf("two/y.txt")["Action"].ToString());

            // note.txt now exists in folder 2, so the second copy fails and its error is written
            // to the row.
            ClickMenu("moveFileToolStripMenuItem");

            Assert.StartsWith("Error moving file: ", RowOf("one/Note.TXT")["Action"].ToString());
        }

        [Fact]
        public void CopyAllCopiesEveryFolderOneFileAndGoesOnAfterAnError()
        {
            Make("one/x.txt", "one/z.txt", "two/y.txt", "one/only1/f.txt", "one/sub/deep.txt", "two/sub/");
            ClickCompare(folder1, folder2);
            WaitForDone();
            // Written after the scan, so z.txt's copy hits an existing target while the other
            // copies still go ahead.
            File.WriteAllText(Path.Combine(folder2, "z.txt"), "kept");

            ClickMenu("copyAllFilesToolStripMenuItem");

            Assert.Equal("Moved successfully", RowOf("one/x.txt")["Action"]);
            Assert.Equal("Moved successfully", RowOf("one/sub/deep.txt")["Action"]);
            Assert.StartsWith("Error moving file: ", RowOf("one/z.txt")["Action"].ToString());
            Assert.Equal("", RowOf("two/y.txt")["Action"].ToString());
            // A folder-only row is not acted on, and the folder is not created in folder 2.
            Assert.Equal("", RowOf("one/only1")["Action"].ToString());
            Assert.Equal("one/x.txt", File.ReadAllText(Path.Combine(folder2, "x.txt")));
            Assert.True(File.Exists(Path.Combine(folder2, "sub", "deep.txt")));
            Assert.Equal("kept", File.ReadAllText(Path.Combine(folder2, "z.txt")));
            Assert.False(Directory.Exists(Path.Combine(folder2, "only1")));
        }
    }
}
