using System;
using System.Collections.ObjectModel;
using System.Linq;
using GalvaTix.Framework.Practices.MVVM;
using GalvaTix.TerminalFramework.Core;
using Xunit;

namespace TerminalFramework.Core.Tests
{
    /// <summary>
    /// MenuService's placement as its dispatcher runs it (AddMenuItem/RemoveMenuItem on the item lists).
    /// </summary>
    public class MenuServiceTests
    {
        private readonly MenuService _service = new MenuService();

        private ObservableCollection<MenuItemViewModel> Items
        {
            get { return ((MenuViewModel)_service.GetViewModel()).Items; }
        }

        private void Add(MenuNode node)
        {
            _service.AddMenuItem(Items, node);
        }

        private static string Names(ObservableCollection<MenuItemViewModel> items)
        {
            return string.Join(",", items.Select(item => item.IsPlaceHolder ? "(" + item.Name + ")" : item.Name));
        }

        private static MenuNode Node(string name, string before = null, string after = null, params MenuNode[] children)
        {
            var node = new MenuNode { Name = name, NodeBeforeThis = before, NodeAfterThis = after };
            node.Nodes.AddRange(children);
            return node;
        }

        private static MenuNode Leaf(string name, Action<object> action)
        {
            var node = new MenuNode { Name = name };
            node.Commands.Add(new BasicCommand<object>(action));
            return node;
        }

        [Fact]
        public void PlugInsMergeIntoOneOptionMenuAndTheTemplatesMenuGoesBeforeIt()
        {
            MenuNode clicked = null;
            Add(Node("Option", children: Leaf("SystemConfig", o => clicked = (MenuNode)o)));
            Add(Node("Option", children: Leaf("TradeParamSettings", o => { })));
            Add(Node("Templates", after: "Option", children: new MenuNode { Name = "t1" }));

            Assert.Equal("(Header),Templates,Option,(Tail)", Names(Items));
            var option = Items[2].Items;
            Assert.Equal("(Header),SystemConfig,TradeParamSettings,(Tail)", Names(option));

            option[1].Command.Execute(null);
            Assert.Same(option[1].Node, clicked);
        }

        [Fact]
        public void NodeNamedAsNeighbourBeforeItExistsFillsItsPlaceholder()
        {
            Add(Node("Help", before: "View"));
            Assert.Equal("(Header),(View),Help,(Tail)", Names(Items));

            Add(Node("View"));
            Assert.Equal("(Header),View,Help,(Tail)", Names(Items));
        }

        [Fact]
        public void FreeNeighboursInReverseOrderAreSwappedButLinkedOnesThrow()
        {
            Add(Node("A"));
            Add(Node("B"));
            Add(Node("C", before: "B", after: "A"));
            Assert.Equal("(Header),B,C,A,(Tail)", Names(Items));

            Add(Node("D", after: "E"));
            Assert.Throws<InvalidOperationException>(() => Add(Node("F", before: "E", after: "D")));
        }

        [Fact]
        public void RemovingCommandsLeavesPlaceholdersAndAnEmptiedParentBecomesOne()
        {
            Action<object> open = o => { };
            Add(Node("Option", children: new[] { Leaf("SystemConfig", open), Leaf("TraderConfig", open) }));

            var first = Node("Option", children: new MenuNode { Name = "SystemConfig", Commands = Items[1].Items[1].Node.Commands.ToList() });
            Assert.True(_service.RemoveMenuItem(Items, first));
            Assert.Equal("(Header),(SystemConfig),TraderConfig,(Tail)", Names(Items[1].Items));
            Assert.False(Items[1].IsPlaceHolder);

            var second = Node("Option", children: new MenuNode { Name = "TraderConfig", Commands = Items[1].Items[2].Node.Commands.ToList() });
            Assert.True(_service.RemoveMenuItem(Items, second));
            Assert.True(Items[1].IsPlaceHolder);
        }
    }
}
