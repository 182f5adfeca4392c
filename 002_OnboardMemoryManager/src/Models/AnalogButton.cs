/*
 * Holds one button's analog settings as bindable properties, each raising PropertyChanged only
 * when its stored value actually changes. ActuationPoint, RapidTriggerSensitivity and HapticLevel
 * first pass the incoming value through an optional internal clamp delegate, storing it unchanged
 * when none is set. The change check compares against the clamped result.
 */
using System.ComponentModel;

namespace OnboardMemoryManager.Models
{
    public class AnalogButton : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields start at zero or false; clamps run only inside setters, so these defaults
        /// are never clamped.
        /// </summary>
        private uint _buttonId;
        private int _actuationPoint;
        private bool _isRapidTriggerEnabled;
        private int _rapidTriggerSensitivity;
        private int _hapticLevel;
        private uint _keyTravel;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            // Subscribers run synchronously on the setter's thread; with none attached the
            // null-conditional call does nothing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public uint ButtonId
        {
            get => _buttonId;
            set
            {
                if (_buttonId != value)
                {
                    _buttonId = value;
                    OnPropertyChanged(nameof(ButtonId));
                }
            }
        }

        /// <summary>
        /// Only code in this assembly can assign this; replacing it later does not re-clamp the
        /// value already stored.
        /// </summary>
        internal System.Func<int, int> ClampActuationPoint { get; set; }
        public int ActuationPoint
        {
            get => _actuationPoint;
            set
            {
                // For example, a delegate limiting to 1..40 turns 55 into 40; if 40 is already
                // stored, no event fires.
                var clamped = ClampActuationPoint?.Invoke(value) ?? value;
                if (_actuationPoint != clamped)
                {
                    _actuationPoint = clamped;
                    OnPropertyChanged(nameof(ActuationPoint));
                }
            }
        }

        public bool IsRapidTriggerEnabled
        {
            get => _isRapidTriggerEnabled;
            set
            {
                if (_isRapidTriggerEnabled != value)
                {
                    _isRapidTriggerEnabled = value;
                    OnPropertyChanged(nameof(IsRapidTriggerEnabled));
                }
            }
        }

        internal System.Func<int, int> ClampRapidTriggerSensitivity { get; set; }
        public int RapidTriggerSensitivity
        {
            get => _rapidTriggerSensitivity;
            set
            {
                // Same clamp-then-compare pattern as ActuationPoint, with its own delegate.
                var clamped = ClampRapidTriggerSensitivity?.Invoke(value) ?? value;
                if (_rapidTriggerSensitivity != clamped)
                {
                    _rapidTriggerSensitivity = clamped;
                    OnPropertyChanged(nameof(RapidTriggerSensitivity));
                }
            }
        }

        internal System.Func<int, int> ClampHapticLevel { get; set; }
        public int HapticLevel
        {
            get => _hapticLevel;
            set
            {
                // A null delegate stores the raw value, including negatives.
                var clamped = ClampHapticLevel?.Invoke(value) ?? value;
                if (_hapticLevel != clamped)
                {
                    _hapticLevel = clamped;
                    OnPropertyChanged(nameof(HapticLevel));
                }
            }
        }

        /// <summary>
        /// Unsigned and never clamped, so any uint is accepted.
        /// </summary>
        public uint KeyTravel
        {
            get => _keyTravel;
            set
            {
                if (_keyTravel != value)
                {
                    _keyTravel = value;
                    OnPropertyChanged(nameof(KeyTravel));
                }
            }
        }
    }
}
