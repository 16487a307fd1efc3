/*
 * Checks that a child window's position, recorded relative to its host area, can be placed again
 * after the area moves, keeping the same offset and size.
 */
using GalvaTix.Framework.Core.Win32SDK;
using GalvaTix.TerminalFramework.Core;
using Xunit;

namespace TerminalFramework.Core.Tests
{
    public class WindowPostionTests
    {
        [Fact]
        public void ChildKeepsItsOffsetAndSizeWhenTheHostAreaMoves()
        {
            // As MDIWindow.SyncPostion records a child and RestoreSize/SyncMoveChildren place it again.
            var area = new RECT { Left = 100, Top = 50, Right = 900, Bottom = 650 };
            var relative = new MDIWindowRelativePostion();
            // The offset is measured from the area's top-left corner: 300-100=200 and 80-50=30,
            // with the size unchanged.
            relative.Update(new WindowPostion { Left = 300, Top = 80, Width = 200, Height = 120 }, area);
            Assert.Equal((200d, 30d, 200d, 120d), (relative.Left, relative.Top, relative.Width, relative.Height));

            var moved = new RECT { Left = 140, Top = 70, Right = 940, Bottom = 670 };
            var placed = new WindowPostion();
            // The offset is added back to the moved corner: 140+200=340 and 70+30=100.
            placed.Update(relative, moved);
            Assert.Equal((340d, 100d, 200d, 120d), (placed.Left, placed.Top, placed.Width, placed.Height));
        }
    }
}
