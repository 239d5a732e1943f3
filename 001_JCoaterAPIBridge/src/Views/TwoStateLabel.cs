/*
 * Label whose Style follows its boolean Value: true applies TrueStyle and false applies
 * FalseStyle. A change to either style re-applies the style for the current Value, so new styles
 * take effect without Value changing.
 */
using System.Windows;
using System.Windows.Controls;

namespace JCoaterAPIBridge.Views
{
    public class TwoStateLabel : Label
    {
        /// <summary>
        /// Defaults to null, and AffectsMeasure requests a new layout pass on change.
        /// </summary>
        public static readonly DependencyProperty TrueStyleProperty =
            DependencyProperty.Register("TrueStyle", typeof(Style), typeof(TwoStateLabel),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure, OnTrueStylePropertyChanged));

        private static void OnTrueStylePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as TwoStateLabel).OnTrueStyleChaned();
        }

        public Style TrueStyle
        {
            get { return (Style)GetValue(TrueStyleProperty); }
            set { SetValue(TrueStyleProperty, value); }
        }

        private void OnTrueStyleChaned()
        {
            // Re-applies for the current Value. With Value false, setting TrueStyle assigns
            // FalseStyle to Style, which is null if FalseStyle was never set.
            OnValueChanged(Value);
        }

        public static readonly DependencyProperty FalseStyleProperty =
            DependencyProperty.Register("FalseStyle", typeof(Style), typeof(TwoStateLabel),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure, OnFalseStylePropertyChanged));

        private static void OnFalseStylePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as TwoStateLabel).OnFalseStyleChanged();
        }

        public Style FalseStyle
        {
            get { return (Style)GetValue(FalseStyleProperty); }
            set { SetValue(FalseStyleProperty, value); }
        }

        private void OnFalseStyleChanged()
        {
            OnValueChanged(Value);
        }

        /// <summary>
        /// Defaults to false. The callback fires only on a change, so a label left at false gets
        /// its Style once FalseStyle is set.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(bool), typeof(TwoStateLabel), new PropertyMetadata(false, OnValuePropertyChanged));

        private static void OnValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as TwoStateLabel).OnValueChanged((bool)e.NewValue);
        }

        public bool Value
        {
            get { return (bool)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Example: Value becomes true, so Style = TrueStyle. The assignment is a local value on
        /// Style.
        /// </summary>
        private void OnValueChanged(bool newValue)
        {
            if (newValue)
            {
                this.Style = this.TrueStyle;
            }
            else
            {
                this.Style = this.FalseStyle;
            }
        }
    }
}
