using System.Collections.ObjectModel;
using garlanix.hidppio;
using garlanix.hidppio.onboard_profiles;
using OnboardMemoryManager.Helpers;

namespace OnboardMemoryManager.Models
{
    /// <summary>
    /// One onboard profile of a device: its bunny-hopping timeout and its analog buttons.
    /// </summary>
    public class HIDProfile : Profile
    {
        /// <summary>
        /// The profile keeps the timeout in hundreds of milliseconds.
        /// </summary>
        private const uint _bunny_hopping_unit_ms = 100;

        private readonly Feature8100 _feature;
        private readonly OnboardProfile _onboardProfile;
        private uint _bunnyHoppingTimeout;

        /// <summary>
        /// Reads the profile in the given sector of the device.
        /// </summary>
        public HIDProfile(Feature8100 feature, int sector, int buttonCount)
        {
            _feature = feature;
            Sector = sector;
            _onboardProfile = feature.ReadProfile(sector);
            HasBunnyHopping = _onboardProfile.HasComponent(ComponentId.bunny_hopping);
            if (HasBunnyHopping)
            {
                _bunnyHoppingTimeout = _onboardProfile.GetBunnyHoppingTimeout() * _bunny_hopping_unit_ms;
            }
            if (_onboardProfile.HasComponent(ComponentId.analog_button))
            {
                for (uint buttonId = 0; buttonId < buttonCount; buttonId++)
                {
                    // The device keeps each setting in one byte.
                    var button = new AnalogButton
                    {
                        ButtonId = buttonId,
                        ClampActuationPoint = value => MathHelpers.Clamp(value, byte.MinValue, byte.MaxValue),
                        ClampRapidTriggerSensitivity = value => MathHelpers.Clamp(value, byte.MinValue, byte.MaxValue),
                        ClampHapticLevel = value => MathHelpers.Clamp(value, byte.MinValue, byte.MaxValue),
                    };
                    button.ActuationPoint = _onboardProfile.GetActuationPoint(buttonId);
                    button.RapidTriggerSensitivity = _onboardProfile.GetRapidTriggerSensitivity(buttonId);
                    button.IsRapidTriggerEnabled = _onboardProfile.GetRapidTriggerEnable(buttonId);
                    button.HapticLevel = _onboardProfile.GetHapticLevel(buttonId);
                    button.PropertyChanged += (sender, e) => Dirty = true;
                    AnalogButtons.Add(button);
                }
            }
        }

        public int Sector { get; }

        /// <summary>
        /// False for the profile formats without a bunny-hopping timeout.
        /// </summary>
        public bool HasBunnyHopping { get; }

        public string Name => "Profile in sector " + Sector;

        public ObservableCollection<AnalogButton> AnalogButtons { get; } = new ObservableCollection<AnalogButton>();

        /// <summary>
        /// Milliseconds.
        /// </summary>
        public uint BunnyHoppingTimeout
        {
            get => _bunnyHoppingTimeout;
            set
            {
                if (_bunnyHoppingTimeout != value)
                {
                    _bunnyHoppingTimeout = value;
                    OnPropertyChanged(nameof(BunnyHoppingTimeout));
                }
            }
        }

        /// <summary>
        /// Writes the settings back to the device.
        /// </summary>
        public void Save()
        {
            _onboardProfile.SetBunnyHoppingTimeout((byte)(BunnyHoppingTimeout / _bunny_hopping_unit_ms));
            foreach (AnalogButton button in AnalogButtons)
            {
                _onboardProfile.SetActuationPoint((byte)button.ActuationPoint, button.ButtonId);
                _onboardProfile.SetRapidTriggerSensitivity((byte)button.RapidTriggerSensitivity, button.ButtonId);
                _onboardProfile.SetRapidTriggerEnable(button.IsRapidTriggerEnabled, button.ButtonId);
                _onboardProfile.SetHapticLevel((byte)button.HapticLevel, button.ButtonId);
            }
            _feature.WriteProfile(Sector, _onboardProfile);
            Dirty = false;
        }
    }
}
