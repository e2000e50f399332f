/*
 * Drives a real TiffMSWin window shown on an X display, with its list seeded with three items for
 * each test. The window's private controls and handlers are reached by reflection on their field
 * and method names. Mouse drags are played by the external xdotool program while the test pumps
 * window messages.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace RentaTix.TiffMS.Tests
{
    /// <summary>
    /// The list jobs of the window, shown on the X display.
    /// </summary>
    public class TiffMSWinTests : IDisposable
    {
        /// <summary>
        /// Each test gets a fresh window, which Dispose releases.
        /// </summary>
        private readonly TiffMSWin window = new TiffMSWin();

        public TiffMSWinTests()
        {
            window.Show();
            // Lets the window finish showing and laying out before items are added and item
            // rectangles are read.
            Application.DoEvents();
            FileList.Items.AddRange(new object[] { "aaa", "bbb", "ccc" });
        }

        public void Dispose()
        {
            window.Dispose();
        }

        private ListBox FileList
        {
            get { return Get<ListBox>("FileList"); }
        }

        private T Get<T>(string name)
        {
            // A renamed field makes GetField return null, and the test then fails with
            // NullReferenceException.
            return (T)typeof(TiffMSWin).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
        }

        private string Items()
        {
            return String.Join(",", FileList.Items.Cast<string>());
        }

        /// <summary>
        /// Drags an item of the list onto another one with the mouse, as a user does.
        /// </summary>
        private void Drag(int from, int to)
        {
            // The item rectangles are converted to screen coordinates because xdotool moves the
            // pointer in screen coordinates.
            Rectangle source = FileList.RectangleToScreen(FileList.GetItemRectangle(from));
            Rectangle target = FileList.RectangleToScreen(FileList.GetItemRectangle(to));
            string moves = "";
            // Nine steps move the pointer linearly from the source to the target item: with source
            // Y 100 and target Y 132 they go from 105 to 137 in steps of 4, so the list sees a
            // gradual drag rather than a jump.
            for (int i = 0; i <= 8; i++)
            {
                moves += $"mousemove {source.X + 5} {source.Y + 5 + (target.Y - source.Y) * i / 8} sleep 0.1 ";
            }
            Process xdotool = Process.Start("xdotool", $"mousemove {source.X + 5} {source.Y + 5} sleep 0.2 mousedown 1 sleep 0.2 {moves}mouseup 1 sleep 0.2");
            // Messages are pumped while xdotool runs; otherwise the window, on this same thread,
            // could not handle the mouse events until after the button was released.
            while (!xdotool.HasExited)
            {
                Application.DoEvents();
            }
            // Handles the events that were still queued when xdotool exited.
            Application.DoEvents();
        }

        [Fact]
        public void ModeButtonsSwitchTheOutputNameBox()
        {
            TextBox outputFileName = Get<TextBox>("OutputFileNameTextBox");
            // The window starts in the mode where the output name box is disabled.
            Assert.False(outputFileName.Enabled);
            Get<RadioButton>("RdoSingleToMulti").PerformClick();
            Assert.True(outputFileName.Enabled);
            Get<RadioButton>("RdoMultiToSingle").PerformClick();
            Assert.True(Get<RadioButton>("RdoMultiToSingle").Checked);
            Assert.False(outputFileName.Enabled);
        }

        [Fact]
        public void DroppedFilesAddOnlyTiffFiles()
        {
            FileList.Items.Clear();
            DataObject files = new DataObject(DataFormats.FileDrop, new[] { "/s/a.tif", "/s/b.TIFF", "/s/c.png", "/s/d.tif.bak", "/s/e.Tif" });
            // The drop handler is called directly, so no real drag-and-drop takes place; only .tif
            // and .tiff files, in any letter case, must be added.
            typeof(TiffMSWin).GetMethod("FileList_DragDrop", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(window, new object[] { FileList, new DragEventArgs(files, 0, 0, 0, DragDropEffects.All, DragDropEffects.Move) });
            Assert.Equal("/s/a.tif,/s/b.TIFF,/s/e.Tif", Items());
        }

        [Fact]
        public void DraggingAnItemMovesItUpOrDown()
        {
            Drag(2, 0);
            // Dragging upward puts ccc in front of the target; dragging ccc down from the top onto
            // bbb then gives aaa,ccc,bbb.
            Assert.Equal("ccc,aaa,bbb", Items());
            Drag(0, 2);
            Assert.Equal("aaa,ccc,bbb", Items());
        }

        [Fact]
        public void PopupRemoveTakesTheSelectedItem()
        {
            // The selection decides which item Remove takes.
            FileList.SelectedIndex = 1;
            Get<ToolStripMenuItem>("PopupMenu_Remove").PerformClick();
            Assert.Equal("aaa,ccc", Items());
        }

        [Fact]
        public void ButtonAndPopupClearTheList()
        {
            Get<Button>("BtnClearList").PerformClick();
            Assert.Equal("", Items());
            FileList.Items.Add("aaa");
            Get<ToolStripMenuItem>("PopupMenu_ClearList").PerformClick();
            Assert.Equal("", Items());
        }
    }
}
