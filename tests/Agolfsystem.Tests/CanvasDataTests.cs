/*
 * Checks CanvasData's undo and redo using a fake mark that records each Remove and Add call. This
 * lets the test check both the list moves and the canvas calls without a WPF canvas.
 */
using System.Collections.Generic;
using LorneVex;
using Xunit;

namespace Agolfsystem.Tests
{
    public class CanvasDataTests
    {
        // A mark that writes down what CanvasData asks of it.
        class Mark : IGSShape
        {
            public List<string> Calls = new List<string>();
            public void SetShape(System.Windows.Point p) { }
            public bool HitTest(System.Windows.Point p) { return false; }
            public void Finish() { }
            public void Remove() { Calls.Add("Remove"); }
            public void Add() { Calls.Add("Add"); }
        }

        [Fact]
        public void UndoTakesTheLastMarkOffAndRedoPutsItBackUntilClearAll()
        {
            CanvasData data = new CanvasData();
            Mark first = new Mark();
            Mark last = new Mark();
            data.listdraws.Add(first);
            data.listdraws.Add(last);

            data.RemoveLast();
            Assert.Equal(new[] { "Remove" }, last.Calls);
            Assert.Equal(new object[] { first }, data.listdraws.ToArray());

            data.AddLast();
            Assert.Equal(new[] { "Remove", "Add" }, last.Calls);
            Assert.Equal(new object[] { first, last }, data.listdraws.ToArray());
            // The redo list is empty now, so this AddLast does nothing and the count stays 2.
            data.AddLast();
            Assert.Equal(2, data.listdraws.Count);

            data.RemoveLast();
            // ClearAll replaces the redo list, so the undone mark can't come back. The first mark
            // was never undone, so it received no calls.
            data.ClearAll();
            data.AddLast();
            Assert.Empty(data.listdraws);
            Assert.Empty(first.Calls);
        }
    }
}
