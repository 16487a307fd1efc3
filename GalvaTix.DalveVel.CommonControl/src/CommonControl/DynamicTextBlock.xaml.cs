/*
 * Shows text taken from resources: the TextKey value is applied with SetResourceReference on Text,
 * so the block displays the resource stored under that key and follows later changes to it.
 */
using System.Windows;
using System.Windows.Controls;

namespace GalvaTix.DalveVel.CommonControl
{
    /// <summary>
    /// DynamicTextBlock.xaml 的交互逻辑
    /// </summary>
    public partial class DynamicTextBlock : TextBlock
    {
        public static readonly DependencyProperty TextKeyProperty =
            DependencyProperty.Register("TextKey", typeof(string), typeof(DynamicTextBlock),
            new PropertyMetadata(string.Empty, OnTextKeyChanged));

        public DynamicTextBlock()
        {
            InitializeComponent();
        }

        private static void OnTextKeyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DynamicTextBlock dynamicTextBlock = (DynamicTextBlock)d;
            if (e.NewValue != null)
            {
                // Assigning through the write-only CLR property only applies the resource
                // reference and never sets TextKeyProperty, so it does not re-enter this callback.
                dynamicTextBlock.TextKey = (string)e.NewValue;
            }
        }

        public string TextKey
        {
            set
            {
                this.SetResourceReference(DynamicTextBlock.TextProperty, value);
            }
        }
    }
}
