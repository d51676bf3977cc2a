// Stand-in for the DevExpress WPF control suite (commercial, not served by any registry): the editors
// the client uses. Each editor is a thin ContentControl whose Content is the nearest WPF control (a
// TextBox, PasswordBox, CheckBox or ComboBox); EditValue is that control's value, and a change of it
// raises Validate and then EditValueChanged.
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

namespace DevExpress.Xpf.Editors
{
    public delegate void EditValueChangedEventHandler(object sender, EditValueChangedEventArgs e);

    public class EditValueChangedEventArgs : RoutedEventArgs
    {
    }

    public class ValidationEventArgs : EventArgs
    {
        public ValidationEventArgs(object value)
        {
            Value = value;
            IsValid = true;
        }

        public object Value { get; private set; }
        public bool IsValid { get; set; }
        public object ErrorContent { get; set; }
    }

    public class EditorLocalizer
    {
        public static EditorLocalizer Active { get; set; }
    }

    public abstract class BaseEdit : ContentControl
    {
        private object lastValue;

        public event EditValueChangedEventHandler EditValueChanged;
        public event EventHandler<ValidationEventArgs> Validate;

        /// <summary>
        /// Focus given to the editor passes to its control, and Tab goes straight to that control.
        /// </summary>
        protected BaseEdit()
        {
            IsTabStop = false;
        }

        public abstract object EditValue { get; set; }

        /// <summary>
        /// Called by each editor when its control's value changes. A value refused by Validate shows
        /// its ErrorContent as the tool tip and is not passed on as EditValueChanged.
        /// </summary>
        protected void OnEditValueChanged()
        {
            object value = EditValue;
            if (Equals(value, lastValue))
                return;
            lastValue = value;
            ValidationEventArgs args = new ValidationEventArgs(value);
            if (Validate != null)
            {
                Validate(this, args);
                ToolTip = args.IsValid ? null : args.ErrorContent;
            }
            if (args.IsValid && EditValueChanged != null)
                EditValueChanged(this, new EditValueChangedEventArgs());
        }

        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnGotKeyboardFocus(e);
            if (e.NewFocus == this)
                ((UIElement)Content).Focus();
        }
    }

    public abstract class TextEditBase : BaseEdit
    {
        public abstract string Text { get; set; }

        public override object EditValue
        {
            get { return Text; }
            set { Text = Convert.ToString(value); }
        }
    }

    public class TextEdit : TextEditBase
    {
        private readonly TextBox box = new TextBox();

        public TextEdit()
        {
            box.SetBinding(ForegroundProperty, new Binding("Foreground") { Source = this });
            box.TextChanged += delegate { OnEditValueChanged(); };
            Content = box;
        }

        public override string Text
        {
            get { return box.Text; }
            set { box.Text = value; }
        }

        public bool IsReadOnly
        {
            get { return box.IsReadOnly; }
            set { box.IsReadOnly = value; }
        }
    }

    public class PasswordBoxEdit : TextEditBase
    {
        private readonly PasswordBox box = new PasswordBox();

        public PasswordBoxEdit()
        {
            box.PasswordChanged += delegate { OnEditValueChanged(); };
            Content = box;
        }

        public override string Text
        {
            get { return box.Password; }
            set { box.Password = value; }
        }
    }

    /// <summary>
    /// A number typed in a TextBox. Text that is not a number, or is below MinValue, leaves Value as
    /// it was.
    /// </summary>
    public class SpinEdit : BaseEdit
    {
        private readonly TextBox box = new TextBox();
        private decimal value;

        public SpinEdit()
        {
            MinValue = decimal.MinValue;
            box.Text = "0";
            box.TextChanged += delegate
            {
                decimal parsed;
                if (decimal.TryParse(box.Text, out parsed) && parsed >= MinValue)
                {
                    value = parsed;
                    OnEditValueChanged();
                }
            };
            Content = box;
        }

        public decimal MinValue { get; set; }

        public decimal Value
        {
            get { return value; }
            set { box.Text = value.ToString(); }
        }

        public override object EditValue
        {
            get { return Value; }
            set { Value = Convert.ToDecimal(value); }
        }
    }

    public class CheckEdit : BaseEdit
    {
        private readonly CheckBox box = new CheckBox();

        public CheckEdit()
        {
            RoutedEventHandler changed = delegate { OnEditValueChanged(); };
            box.Checked += changed;
            box.Unchecked += changed;
            box.Indeterminate += changed;
            Content = box;
        }

        public bool? IsChecked
        {
            get { return box.IsChecked; }
            set { box.IsChecked = value; }
        }

        public override object EditValue
        {
            get { return IsChecked; }
            set { IsChecked = (bool?)value; }
        }

        /// <summary>
        /// A caption given as Content goes into the check box.
        /// </summary>
        protected override void OnContentChanged(object oldContent, object newContent)
        {
            base.OnContentChanged(oldContent, newContent);
            if (newContent != box)
            {
                box.Content = newContent;
                Content = box;
            }
        }
    }

    /// <summary>
    /// A ComboBox. While the text is editable (the default) EditValue is the text; otherwise it is
    /// the selected item.
    /// </summary>
    [ContentProperty("Items")]
    public class LookUpEditBase : BaseEdit
    {
        private readonly ComboBox box = new ComboBox();

        public event RoutedEventHandler SelectedIndexChanged;

        public LookUpEditBase()
        {
            box.IsEditable = true;
            box.SelectionChanged += delegate(object sender, SelectionChangedEventArgs e)
            {
                if (SelectedIndexChanged != null)
                    SelectedIndexChanged(this, e);
                OnEditValueChanged();
            };
            DependencyPropertyDescriptor.FromProperty(ComboBox.TextProperty, typeof(ComboBox)).AddValueChanged(box, delegate { OnEditValueChanged(); });
            Content = box;
        }

        public ItemCollection Items
        {
            get { return box.Items; }
        }

        public System.Collections.IEnumerable ItemsSource
        {
            get { return box.ItemsSource; }
            set { box.ItemsSource = value; }
        }

        public int SelectedIndex
        {
            get { return box.SelectedIndex; }
            set { box.SelectedIndex = value; }
        }

        public object SelectedItem
        {
            get { return box.SelectedItem; }
        }

        public string Text
        {
            get { return box.Text; }
        }

        public bool IsTextEditable
        {
            get { return box.IsEditable; }
            set { box.IsEditable = value; }
        }

        public override object EditValue
        {
            get { return box.IsEditable ? box.Text : box.SelectedItem; }
            set
            {
                if (box.IsEditable)
                    box.Text = Convert.ToString(value);
                else
                    box.SelectedItem = value;
            }
        }

        /// <summary>
        /// The item at the index, or null when the list is shorter.
        /// </summary>
        public object GetDisplayValue(int index)
        {
            return index < box.Items.Count ? box.Items[index] : null;
        }

        // Markup sets SelectedIndex before it adds the items; the ComboBox defers it as it would in
        // markup of its own.
        public override void BeginInit()
        {
            base.BeginInit();
            box.BeginInit();
        }

        public override void EndInit()
        {
            box.EndInit();
            base.EndInit();
        }
    }

    public class ComboBoxEdit : LookUpEditBase
    {
    }

    public class ComboBoxEditItem : ComboBoxItem
    {
    }

    /// <summary>
    /// A ComboBoxEdit listing the names of the installed fonts.
    /// </summary>
    public class FontEdit : ComboBoxEdit
    {
        // Sorted once for all the font editors of a window.
        private static readonly string[] FontNames = Fonts.SystemFontFamilies.Select(f => f.Source).OrderBy(s => s).ToArray();

        public FontEdit()
        {
            foreach (string name in FontNames)
                Items.Add(name);
        }
    }

    /// <summary>
    /// A colour typed in a TextBox in any form ColorConverter reads ("Red", "#FFFF0000").
    /// </summary>
    public class PopupColorEdit : BaseEdit
    {
        private readonly TextBox box = new TextBox();
        private Color color;

        public event RoutedEventHandler ColorChanged;

        public PopupColorEdit()
        {
            box.Text = color.ToString();
            box.TextChanged += delegate
            {
                Color parsed;
                try
                {
                    parsed = (Color)ColorConverter.ConvertFromString(box.Text);
                }
                catch
                {
                    return;
                }
                if (parsed == color)
                    return;
                color = parsed;
                if (ColorChanged != null)
                    ColorChanged(this, new RoutedEventArgs());
                OnEditValueChanged();
            };
            Content = box;
        }

        public Color Color
        {
            get { return color; }
            set { box.Text = value.ToString(); }
        }

        public override object EditValue
        {
            get { return Color; }
            set { Color = (Color)value; }
        }
    }
}
