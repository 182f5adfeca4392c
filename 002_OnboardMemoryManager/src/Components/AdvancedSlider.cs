/*
 * Provides a WPF slider control with extra bindable settings, plus a multi-value converter that
 * decides whether a tick or gauge segment shows as active. The converter reads its three bound
 * values as text and parses them. It falls back to true whenever the value count or the parsing is
 * off. Once its template is applied, the slider wires the template's percentage text box to a
 * two-way multi-binding over its display override, Minimum and Value. The box text is therefore
 * formed from, and written back through, a converter from the helpers namespace. The remaining
 * members are plain dependency properties whose defaults feed the template's bindings.
 */
using OnboardMemoryManager.Helpers;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Globalization;

namespace OnboardMemoryManager.Components
{
    public class IsTickGaugeInRangeAndEnabledConverter : IMultiValueConverter
    {
        /// <summary>
        /// Bindings must supply exactly three values, in the order tick-enabled flag, tick step,
        /// slider value.
        /// </summary>
        private const int expectedValuesLength = 3;
        public object Convert(object[] values, Type targetType,
                          object parameter, CultureInfo culture)
        {
            bool outcome = true;
            bool elementEnabled = true;
            // A wrong value count returns true, which leaves the element enabled instead of
            // throwing.
            if (values.Length != expectedValuesLength)
                return elementEnabled;
            Boolean isTickEnabled = false;
            double tickStepValue = 0;
            double sliderValue = 0;
            // The single & does not short-circuit, so all three parses run. Values are parsed from
            // ToString, so both strings such as "True" or "2.5" and boxed numbers are accepted.
            if (!(outcome &=
                Boolean.TryParse(values[0].ToString(), out isTickEnabled) &
                Double.TryParse(values[1].ToString(), out tickStepValue) &
                Double.TryParse(values[2].ToString(), out sliderValue)))
            {
                // Any value that fails to parse also yields true.
                return elementEnabled;
            }
            // Example: tick enabled, step 4 and slider 6 gives true; slider 3 gives false; a
            // disabled tick is always false.
            return isTickEnabled && sliderValue >= tickStepValue;
        }
        /// <summary>
        /// In range mode every tick at or below the slider value is lit; otherwise only the tick
        /// equal to it is. With tick 3 and slider 5, range mode gives true and single mode gives
        /// false. isEnabled false makes every result false.
        /// </summary>
        public static bool IsTickEnabled(int tickValue, int sliderValue,
                bool isSelectionRangeEnabled, bool isEnabled)
        {
            return isEnabled && (
                (sliderValue >= tickValue &&
                  isSelectionRangeEnabled) ||
                (sliderValue == tickValue && !isSelectionRangeEnabled));
        }
        public object[] ConvertBack(object value, Type[] targetTypes,
                            object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
    public class AdvancedSlider : Slider
    {
        public override void OnApplyTemplate()
        {
            // The base call comes first so that the template is applied and GetTemplateChild can
            // find its named parts.
            base.OnApplyTemplate();

            var converter = new MinimumValueDisplayOverrideConverter();
            // Two-way mode lets edits typed into the text box flow back through the converter to
            // the bound slider properties.
            var multiBinding = new MultiBinding
            {
                Converter = converter,
                Mode = BindingMode.TwoWay,
            };
            // Bindings are positional, so the converter receives override, Minimum and Value at
            // indexes 0, 1 and 2. Reordering these Add calls changes what each index means.
            multiBinding.Bindings.Add(new
                    Binding(nameof(MinimumValueDisplayOverride))
            { Source = this });
            multiBinding.Bindings.Add(new
                    Binding(nameof(Minimum)) { Source = this });
            multiBinding.Bindings.Add(new
                    Binding(nameof(Value)) { Source = this });
            // If the template has no TextBox with this name, the binding is skipped without error.
            if (GetTemplateChild("CustomSliderPercentageTextBox") is
                     TextBox percentageTextBox)
            {
                percentageTextBox.
                        SetBinding(TextBox.TextProperty, multiBinding);
            }
        }
        public static readonly DependencyProperty HasToggleableStateProperty =
            DependencyProperty.Register(nameof(HasToggleableState),
            typeof(bool), typeof(AdvancedSlider), new
                    PropertyMetadata(true));
        public bool HasToggleableState
        {
            get => (bool)GetValue(HasToggleableStateProperty);
            set => SetValue(HasToggleableStateProperty, value);
        }
        public static readonly DependencyProperty ToggleableStateProperty =
            DependencyProperty.Register(nameof(ToggleableState), typeof(bool),
            typeof(AdvancedSlider), new PropertyMetadata(true));
        public bool ToggleableState
        {
            get => (bool)GetValue(ToggleableStateProperty);
            set => SetValue(ToggleableStateProperty, value);
        }
        /// <summary>
        /// HasGauge, ToggleableState and HasToggleableState all default to true, so these parts are
        /// on unless a consumer turns them off.
        /// </summary>
        public static readonly DependencyProperty HasGaugeProperty =
            DependencyProperty.Register(nameof(HasGauge), typeof(bool),
            typeof(AdvancedSlider), new PropertyMetadata(true));
        public bool HasGauge
        {
            get => (bool)GetValue(HasGaugeProperty);
            set => SetValue(HasGaugeProperty, value);
        }
        /// <summary>
        /// Starts at 0.0; it is declared as double, so values assigned to it must be doubles.
        /// </summary>
        public static readonly DependencyProperty GaugeValueProperty =
            DependencyProperty.Register(nameof(GaugeValue), typeof(double),
            typeof(AdvancedSlider), new PropertyMetadata(0.0));
        public double GaugeValue
        {
            get => (double)GetValue(GaugeValueProperty);
            set => SetValue(GaugeValueProperty, value);
        }
        /// <summary>
        /// Unlike most of the flags here, this one defaults to false.
        /// </summary>
        public static readonly DependencyProperty AreTicksRampingUpProperty =
            DependencyProperty.Register(nameof(AreTicksRampingUp),
            typeof(bool), typeof(AdvancedSlider), new
                    PropertyMetadata(false));
        public bool AreTicksRampingUp
        {
            get => (bool)GetValue(AreTicksRampingUpProperty);
            set => SetValue(AreTicksRampingUpProperty, value);
        }
        public static readonly DependencyProperty IsRangeLabeledProperty =
            DependencyProperty.Register(nameof(IsRangeLabeled), typeof(bool),
            typeof(AdvancedSlider), new PropertyMetadata(true));
        public bool IsRangeLabeled
        {
            get => (bool)GetValue(IsRangeLabeledProperty);
            set => SetValue(IsRangeLabeledProperty, value);
        }
        /// <summary>
        /// SliderLabel, MinimumLabel and MaximumLabel default to placeholder text until a consumer
        /// sets them.
        /// </summary>
        public static readonly DependencyProperty SliderLabelProperty =
                DependencyProperty.Register(nameof(SliderLabel),
                typeof(string), typeof(AdvancedSlider),
                new PropertyMetadata("Element Name"));
        public string SliderLabel
        {
            get => (string)GetValue(SliderLabelProperty);
            set => SetValue(SliderLabelProperty, value);
        }
        public static readonly DependencyProperty MinimumLabelProperty =
                DependencyProperty.Register(nameof(MinimumLabel),
                typeof(string), typeof(AdvancedSlider),
                new PropertyMetadata("Min"));
        public string MinimumLabel
        {
            get => (string)GetValue(MinimumLabelProperty);
            set => SetValue(MinimumLabelProperty, value);
        }
        public static readonly DependencyProperty MinimumValueDisplayOverrideProperty =
                DependencyProperty.Register(nameof(MinimumValueDisplayOverride),
                typeof(string), typeof(AdvancedSlider),
                new PropertyMetadata(""));
        public string MinimumValueDisplayOverride
        {
            get => (string)GetValue(MinimumValueDisplayOverrideProperty);
            set => SetValue(MinimumValueDisplayOverrideProperty, value);
        }
        public static readonly DependencyProperty MaximumLabelProperty =
                DependencyProperty.Register(nameof(MaximumLabel),
                    typeof(string), typeof(AdvancedSlider),
                new PropertyMetadata("Max"));
        public string MaximumLabel
        {
            get => (string)GetValue(MaximumLabelProperty);
            set => SetValue(MaximumLabelProperty, value);
        }
        /// <summary>
        /// Registered with only a change callback, so no explicit default value is given.
        /// </summary>
        public static readonly DependencyProperty IsAdvancedProperty =
            DependencyProperty.Register(nameof(IsAdvanced), typeof(bool),
            typeof(AdvancedSlider), new PropertyMetadata(OnIsAdvancedPropertyChanged));

        private static void OnIsAdvancedPropertyChanged(
                DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            (sender as AdvancedSlider).IsAdvanced = (bool)e.NewValue;
        }
        public bool IsAdvanced
        {
            get => (bool)GetValue(IsAdvancedProperty);
            set => SetValue(IsAdvancedProperty, value);
        }
    }
}
