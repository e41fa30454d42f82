// Compile stand-in for the DevExpress WPF controls, which are not served: only the types, members and XAML
// namespaces FrontDesk uses, built on the plain WPF controls. Layout save/restore and printing do nothing.
using System.Collections;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using DevExpress.Data;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraReports.UI;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/core", "DevExpress.Xpf.Core")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/editors", "DevExpress.Xpf.Editors")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/grid", "DevExpress.Xpf.Grid")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/docking", "DevExpress.Xpf.Docking")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/layoutcontrol", "DevExpress.Xpf.LayoutControl")]

namespace DevExpress.Xpf.Core
{
    public class ThemedWindow : Window
    {
        public static bool RoundCorners { get; set; }
        public ObservableCollection<object> HeaderItems { get; } = new ObservableCollection<object>();
    }

    public static class DXMessageBox
    {
        public static MessageBoxResult Show(string text, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            return MessageBox.Show(text, caption, button, icon);
        }
    }

    public class SimpleButton : Button
    {
    }

    public class TabControlSelectionChangedEventArgs : EventArgs
    {
    }

    public delegate void TabControlSelectionChangedEventHandler(object sender, TabControlSelectionChangedEventArgs e);

    public class DXTabControl : TabControl
    {
        public new event TabControlSelectionChangedEventHandler SelectionChanged;

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            SelectionChanged?.Invoke(this, new TabControlSelectionChangedEventArgs());
        }
    }

    public class DXTabItem : TabItem
    {
    }
}

namespace DevExpress.Xpf.Editors
{
    public class ValidationEventArgs : EventArgs
    {
        public object Value { get; set; }
        public bool IsValid { get; set; } = true;
        public ErrorType ErrorType { get; set; }
        public object ErrorContent { get; set; }
    }

    public class EditValueChangedEventArgs : EventArgs
    {
    }

    public delegate void EditValueChangedEventHandler(object sender, EditValueChangedEventArgs e);

    public class TextEdit : TextBox
    {
        public event Validation.ValidateEventHandler Validate;
    }

    public class PasswordBoxEdit : TextEdit
    {
    }

    public class CheckEdit : CheckBox
    {
    }

    public class ComboBoxEdit : ComboBox
    {
        public event RoutedEventHandler SelectedIndexChanged;

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            SelectedIndexChanged?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class SpinEdit : TextEdit
    {
        private decimal _value;

        public event EditValueChangedEventHandler EditValueChanged;

        public decimal Value
        {
            get { return _value; }
            set
            {
                _value = value;
                Text = value.ToString();
                EditValueChanged?.Invoke(this, new EditValueChangedEventArgs());
            }
        }
    }
}

namespace DevExpress.Xpf.Editors.Validation
{
    public delegate void ValidateEventHandler(object sender, ValidationEventArgs e);
}

namespace DevExpress.Xpf.Grid
{
    public class RowEventArgs : EventArgs
    {
        public int RowHandle { get; set; }
    }

    public delegate void RowEventHandler(object sender, RowEventArgs e);

    public class DataControlBase : Control
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register(nameof(ItemsSource), typeof(object), typeof(DataControlBase));
        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register(nameof(SelectedItem), typeof(object), typeof(DataControlBase));

        public object ItemsSource
        {
            get { return GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }
    }

    public class GridControl : DataControlBase
    {
        public event RowEventHandler MasterRowExpanded;

        public TableView View { get; set; }
        public Collection<GridColumn> Columns { get; } = new Collection<GridColumn>();
        public DataControlDetailDescriptor DetailDescriptor { get; set; }
        public int VisibleRowCount => (ItemsSource as IEnumerable)?.Cast<object>().Count() ?? 0;

        public int GetRowHandleByVisibleIndex(int visibleIndex)
        {
            return visibleIndex;
        }

        public bool ExpandMasterRow(int rowHandle)
        {
            MasterRowExpanded?.Invoke(this, new RowEventArgs { RowHandle = rowHandle });
            return true;
        }

        public bool CollapseMasterRow(int rowHandle)
        {
            return true;
        }

        public DataControlBase GetDetail(int rowHandle, DataControlDetailDescriptor descriptor = null)
        {
            return (descriptor ?? DetailDescriptor)?.DataControl;
        }
    }

    public class TableView : FrameworkElement, Printing.IPrintableControl
    {
        public bool AutoWidth { get; set; }

        public void ShowPrintPreviewDialog(Window owner)
        {
        }

        public Window ShowPrintPreview(FrameworkElement owner)
        {
            return null;
        }
    }

    public class GridColumn : FrameworkElement
    {
        public string FieldName { get; set; }
        public object Header { get; set; }
        public UnboundColumnType UnboundType { get; set; }
        public DataTemplate CellTemplate { get; set; }
    }

    [ContentProperty("DataControl")]
    public class DataControlDetailDescriptor : FrameworkElement
    {
        public BindingBase ItemsSourceBinding { get; set; }
        public DataControlBase DataControl { get; set; }
    }
}

namespace DevExpress.Xpf.Docking
{
    public class DockLayoutManager : ContentControl
    {
        public void SaveLayoutToStream(Stream stream)
        {
        }

        public void RestoreLayoutFromStream(Stream stream)
        {
        }

        public void SaveLayoutToXml(string path)
        {
        }

        public void RestoreLayoutFromXml(string path)
        {
        }
    }

    public class LayoutGroup : StackPanel
    {
        public GridLength ItemWidth { get; set; }
    }

    public class LayoutPanel : ContentControl
    {
        public object Caption { get; set; }
        public bool ShowCloseButton { get; set; }
    }
}

namespace DevExpress.Xpf.LayoutControl
{
    public class GroupBox : System.Windows.Controls.GroupBox
    {
    }
}

namespace DevExpress.Xpf.Printing
{
    public interface IPrintableControl
    {
    }

    public static class PrintHelper
    {
        public static void ShowPrintPreviewDialog(Window owner, XtraReport report)
        {
        }

        public static Window ShowPrintPreview(FrameworkElement owner, XtraReport report)
        {
            return null;
        }
    }

    public class PrintableControlLink
    {
        public PrintableControlLink(IPrintableControl control)
        {
        }

        public DataTemplate ReportHeaderTemplate { get; set; }

        public void CreateDocument(bool buildPagesInBackground)
        {
        }

        public void ShowPrintPreviewDialog(Window owner)
        {
        }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType
    {
        None,
        Critical
    }
}

namespace DevExpress.Data
{
    public enum UnboundColumnType
    {
        Bound,
        Object
    }
}

namespace DevExpress.Data.Filtering.Exceptions
{
    public class CriteriaParserException : Exception
    {
    }
}
