/*
 * Lets the user edit a profile's bunny-hopping timeout as text. The ProfileModel dependency
 * property mirrors its value into a private field, and the focus and key handlers read that field
 * as an HIDProfile. When focus is lost, the typed text is checked. Rejected text restores the
 * stored timeout, while a number is clamped, rounded and written back. Escape restores the stored
 * value and drops keyboard focus.
 */
using OnboardMemoryManager.Helpers;
using OnboardMemoryManager.Models;
using OnboardMemoryManager.Properties;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace OnboardMemoryManager.Components
{
    public class BHTimeoutTextBox : TextBox
    {
        public static DependencyProperty ProfileModelProperty = DependencyProperty.Register(
            nameof(ProfileModel), typeof(Profile), typeof(BHTimeoutTextBox), new PropertyMetadata(null, onProfileModelPropertyChanged));


        private Profile _profileModel;

        private const uint _bunny_hopping_timeout_max = 1000;
        private const uint _bunny_hopping_timeout_min = 100;


        /// <summary>
        /// Routing a binding change through the setter keeps _profileModel in step, since the
        /// handlers read the field rather than the dependency property.
        /// </summary>
        private static void onProfileModelPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as BHTimeoutTextBox).ProfileModel = e.NewValue as Profile;
        }

        public Profile ProfileModel
        {
            get
            {
                return this.GetValue(ProfileModelProperty) as Profile;
            }
            set
            {
                // Equal values skip the SetValue call and field write.
                if (value != this._profileModel)
                {
                    this.SetValue(ProfileModelProperty, value);
                    this._profileModel = value;
                }
            }
        }


        protected override void OnLostFocus(RoutedEventArgs e)
        {
            // Validation runs before the base handler so the text is corrected as focus leaves.
            this.HandleUserInput(e.Source);
            base.OnLostFocus(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                TextBox source = e.Source as TextBox;
                // Only an HIDProfile model is acted on; any other model leaves the typed text in
                // place.
                HIDProfile profile = this._profileModel as HIDProfile;
                if (profile != null)
                {
                    source.Text = profile.BunnyHoppingTimeout.ToString();
                    Keyboard.ClearFocus();
                }
            }
            base.OnKeyUp(e);
        }

        private void HandleUserInput(object element)
        {
            TextBox box = element as TextBox;
            if (box != null)
            {
                string text = box.Text;
                uint timeout;
                // Whitespace and the localized Empty resource both count as blank.
                bool isBlank = (text.Trim() == "") || (text.Trim() == OnboardMemoryManager.Properties.Resources.Empty);
                bool isNumber = uint.TryParse(text, out timeout);
                bool hasLetters = text.Any(char.IsLetter);
                bool hasSymbols = Regex.IsMatch(text, "[^a-zA-Z0-9\\s]");
                HIDProfile profileModel = this._profileModel as HIDProfile;
                if (profileModel != null)
                {
                    // Rejection is checked before parsing. For example, "12a" has a letter and
                    // "-5" has a symbol, so both restore the stored timeout.
                    if ((hasLetters || hasSymbols) || isBlank)
                    {
                        box.Text = profileModel.BunnyHoppingTimeout.ToString();
                        Validation.ClearInvalid(box.GetBindingExpression(TextBox.TextProperty));
                    }
                    else if (isNumber)
                    {
                        // The value is bounded by the 100 and 1000 constants before rounding.
                        timeout = MathHelpers.Clamp(timeout, _bunny_hopping_timeout_min, _bunny_hopping_timeout_max);
                        int roundedTimeout = BunnyHoppingHelper.RoundToNearestHundred(timeout);
                        // Dirty is set only on a real change, so retyping the current value leaves
                        // the profile clean.
                        if (roundedTimeout != profileModel.BunnyHoppingTimeout)
                        {
                            profileModel.Dirty = true;
                            profileModel.BunnyHoppingTimeout = (uint)roundedTimeout;
                        }
                        box.Text = roundedTimeout.ToString();
                    }
                    else
                    {
                        // Digit-only text that TryParse rejects, such as a value too large for
                        // uint, ends here and restores the stored timeout.
                        box.Text = profileModel.BunnyHoppingTimeout.ToString();
                    }
                }
            }
        }
    }
}
