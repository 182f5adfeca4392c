using System;
using System.Threading;
using System.Diagnostics;
using garlanix;
using System.Drawing;

namespace garlanix.hidppio
{
	/// <summary>
	// Feature: Color LED Effects<b /> 
	// Feature ID: 0x8071<b /><b />
	// Device: Keyboard, Headset, Mouse.<b /><b />
	// This feature defines a set of RGB LED effects.
	/// </summary>
	public sealed class Feature8071 : Feature
	{
    #region TLV Field definitions

		/// <summary>
		// Power mode.
		/// </summary>
		public enum POWER_MODE : byte {
		/// <summary>
		/// Full Power mode
		/// </summary>
		FULL_POWER_MODE = 0x00,
		/// <summary>
		/// Power Save mode
		/// </summary>
		POWER_SAVE_MODE = 0x01,
		} /* end public enum POWER_MODE */

		/// <summary>
		// Info type.
		/// </summary>
		public enum TYPE_OF_INFO : byte {
		/// <summary>
		/// Requested info type is general/
		/// </summary>
		GENERAL_INFO = 0x00,
		/// <summary>
		/// Requested info type is custom effect specific
		/// </summary>
		EFFECT_SPECIFIC_INFO = 0x01,
		} /* end public enum TYPE_OF_INFO */

		/// <summary>
		// Custom Effect ID
		/// </summary>
		public enum EFFECT_ID : byte {
		/// <summary>
		/// Disable effect
		/// </summary>
		EFFECT_ID_DISABLED = 0x00,
		/// <summary>
		/// Fixed Color
		/// </summary>
		FIXED = 1,
		/// <summary>
		/// Pulsing Breathing
		/// </summary>
		PULSING_BREATHING = 2,
		/// <summary>
		/// Cycling
		/// </summary>
		CYCLING = 3,
		/// <summary>
		/// Color Wave
		/// </summary>
		COLOR_WAVE = 0x04,
		/// <summary>
		/// Starlight
		/// </summary>
		STARLIGHT = 5,
		/// <summary>
		/// Light On Press
		/// </summary>
		LIGHT_ON_PRESS = 6,
		/// <summary>
		/// Audio Visualizer
		/// </summary>
		AUDIO_VISUALIZER = 7,
		/// <summary>
		/// Boot-up
		/// </summary>
		BOOT_UP = 0x08,
		/// <summary>
		/// Demo Mode
		/// </summary>
		DEMO_MODE = 0x09,
		/// <summary>
		/// Pulsing Breathing Waveform
		/// </summary>
		PULSING_BREATHING_WAVEFORM = 10,
		/// <summary>
		/// Ripple
		/// </summary>
		RIPPLE = 11,
		/// <summary>
		/// Custom Onboard Stored
		/// </summary>
		CUSTOM_ONBOARD_STORED = 12,
		/// <summary>
		/// KITT
		/// </summary>
		KITT = 13,
		/// <summary>
		/// Color Decomposition
		/// </summary>
		COLOR_DECOMPOSITION = 14,
		/// <summary>
		/// Snipe Pulse Cyan Pink
		/// </summary>
		SNIPE_PULSE_CYAN_PINK = 15,
		/// <summary>
		/// Neural Wave Cyan Pink
		/// </summary>
		NEURAL_WAVE_CYAN_PINK = 16,
		/// <summary>
		/// Snipe Pulse
		/// </summary>
		SNIPE_PULSE_CONFIGURABLE = 17,
		/// <summary>
		/// Neural Wave
		/// </summary>
		NEURAL_WAVE_CONFIGURABLE = 18,
		/// <summary>
		/// Host Streaming
		/// </summary>
		HOST_STREAMING = 19,
		/// <summary>
		/// HSV Pulsing Breathing
		/// </summary>
		HSV_PULSING_BREATHING = 20,
		/// <summary>
		/// Color Cycling Configurable
		/// </summary>
		COLOR_CYCLING_CONFIGURABLE = 21,
		/// <summary>
		/// Color Wave Configurable
		/// </summary>
		COLOR_WAVE_CONFIGURABLE = 22,
		/// <summary>
		/// Ripple Configurable
		/// </summary>
		RIPPLE_CONFIGURABLE = 23,
		/// <summary>
		/// Smooth Star Breathing
		/// </summary>
		SMOOTH_STAR_BREATHING = 24,
		/// <summary>
		/// Smooth Wave
		/// </summary>
		SMOOTH_WAVE = 25,
		} /* end public enum EFFECT_ID */

		/// <summary>
		// Non-Volatile (NV) Capabilities
		/// </summary>
		public enum NV_CAPABILITIES : byte {
		/// <summary>
		/// wakeup demo effect (for BOOT_UP effect)
		/// </summary>
		BOOTUP_EFFECT = 1 << 0,
		/// <summary>
		/// power saving and no activity timeout demo
		/// </summary>
		DEMO = 1 << 1,
		/// <summary>
		/// User Demo Mode
		/// </summary>
		USER_DEMO_MODE = 1 << 2,
		/// <summary>
		/// Event Notification Remapping
		/// </summary>
		EVENTS_DISPLAY = 1 << 3,
		} /* end public enum NV_CAPABILITIES */

		/// <summary>
		// Access type.
		/// </summary>
		public enum ACCESS_MODE : byte {
		/// <summary>
		/// Get parameter from the device
		/// </summary>
		GET = 0x00,
		/// <summary>
		/// Set parameter on the device
		/// </summary>
		SET = 0x01,
		/// <summary>
		/// Get original/default parameter values from the FW
		/// </summary>
		GET_BACKUP = 0x02,
		} /* end public enum ACCESS_MODE */

		/// <summary>
		// Non-volatile state
		/// </summary>
		public enum NV_CAPABILITY_STATE : byte {
		/// <summary>
		/// Do not change the state
		/// </summary>
		NO_CHANGE = 0x00,
		/// <summary>
		/// Capability will be enabled
		/// </summary>
		ENABLED = 0x01,
		/// <summary>
		/// Capability will be disabled
		/// </summary>
		DISABLED = 0x02,
		/// <summary>
		/// Capability won't be changed and cleared after configured timeout reached. (This state doesn\'t affect demo mode.)
		/// </summary>
		ENABLED_FOR_TIMEOUT = 0x04,
		} /* end public enum NV_CAPABILITY_STATE */

		/// <summary>
		// Store custom effect in NV or a temporary auxiliary memory.
		/// </summary>
		public enum PERSISTENCE : byte {
		/// <summary>
		/// Effect will be stored in a temporary auxiliary memory.
		/// </summary>
		VOLATILE = 0x01,
		/// <summary>
		/// Effect will be stored in NV.
		/// </summary>
		NON_VOLATILE = 0x02,
		} /* end public enum PERSISTENCE */

		/// <summary>
		/// LED bin settings index
		/// </summary>
		public enum LED_BIN_INDEX : byte {
		/// <summary>
		/// between 0-3, reflects global parameter
		/// </summary>
		BIN_VALUE_BRIGHTNESS = 0x00,
		/// <summary>
		/// between 0-3, reflects global parameter
		/// </summary>
		BIN_VALUE_COLOR = 0x01,
		/// <summary>
		/// Individual, between 0-255 \(0x09,0x0B,0x0D,0x0F\)
		/// </summary>
		CALIBRATION_FACTORS = 0x02,
		/// <summary>
		/// Used for intensity composition in fixed etc..., between 0-255 \(0x09 \| 0x0B \| 0x0D\)
		/// </summary>
		BRIGHTNESS = 0x03,
		/// <summary>
		/// Used for color computation, between 0-4095, Lower 8 bits \(0x09 \| 0x0B \| 0x0D\), Upper 4 bits \(bit4-bit7 LEDDevBin.r.cx]\)
		/// </summary>
		COLORIMETRIC_X = 0x04,
		/// <summary>
		/// Used for color computation, between 0-4095, Lower 8 bits \(0x09 \| 0x0B \| 0x0D\), Upper 4 bits \(bit4-bit7, LEDDevBin.r.cy\)
		/// </summary>
		COLORIMETRIC_Y = 0x05,
		} /* end public enum LED_BIN_INDEX */

		/// <summary>
		/// Cyclng capability flags
		/// </summary>
		public enum EFFECT_CAPABILITIES_COLOR_CYCLING : ushort {
		/// <summary>
		/// Zero means the effect is unsupported; the other values are bits that can be combined.
		/// Bits 14 and 15 sit at the same positions as in the colour wave and waveform enums.
		/// </summary>
		COLOR_CYCLING_NOT_SUPPORTED = 0x00,
		COLOR_CYCLING_SUPPORTED = 1 << 0,
		COLOR_CYCLING_SPEED = 1 << 1,
		COLOR_CYCLING_INTENSITY = 1 << 2,
		/// <summary>
		/// Effect can be used for enabling/disabling led effect sync in another custom effect \(it is for time adjustment of led effect completion\).
		/// </summary>
		COLOR_CYCLING_SYNC_EFFECT_CAPABLE = 1 << 14,
		/// <summary>
		/// Enables providing custom effect period
		/// </summary>
		COLOR_CYCLING_PERIOD = 1 << 15,
		}

		/// <summary>
		/// Color Wave capability flags
		/// </summary>
		public enum EFFECT_CAPABILITIES_COLOR_WAVE : ushort {
		/// <summary>
		/// Each direction is its own bit, so a device can report several directions at once. Bit 13
		/// is not assigned.
		/// </summary>
		COLOR_WAVE_NOT_SUPPORTED = 0x00,
		COLOR_WAVE_SUPPORTED = 1 << 0,
		COLOR_WAVE_START_COLOR = 1 << 1,
		COLOR_WAVE_STOP_COLOR = 1 << 2,
		COLOR_WAVE_SPEED = 1 << 3,
		COLOR_WAVE_INTENSITY = 1 << 4,
		COLOR_WAVE_HORIZONTAL_DIRECTION = 1 << 5,
		COLOR_WAVE_VERTICAL_DIRECTION = 1 << 6,
		COLOR_WAVE_CENTER_OUT_DIRECTION = 1 << 7,
		COLOR_WAVE_INWARD_DIRECTION = 1 << 8,
		COLOR_WAVE_OUTWARD_DIRECTION = 1 << 9,
		COLOR_WAVE_REVERSE_HORIZONTAL_DIRECTION = 1 << 10,
		COLOR_WAVE_REVERSE_VERTICAL_DIRECTION = 1 << 11,
		COLOR_WAVE_CENTER_IN_DIRECTION = 1 << 12,
		/// <summary>
		/// Effect can be used for enabling/disabling led effect sync in another custom effect \(it is for time adjustment of led effect completion\).
		/// </summary>
		COLOR_WAVE_SYNC_EFFECT_CAPABLE = 1 << 14,
		/// <summary>
		/// Enables providing custom effect period
		/// </summary>
		COLOR_WAVE_PERIOD = 1 << 15,
		}

		/// <summary>
		/// Pulsing Breathing Waveform capability flags
		/// </summary>
		public enum EFFECT_CAPABILITIES_PULSING_BREATHING_WAVEFORM : ushort {
		PULSING_BREATHING_WAVEFORM_NOT_SUPPORTED = 0x00,
		PULSING_BREATHING_WAVEFORM_SUPPORTED = 1 << 0,
		PULSING_BREATHING_WAVEFORM_SPEED = 1 << 1,
		PULSING_BREATHING_WAVEFORM_INTENSITY = 1 << 2,
		/// <summary>
		/// Sine waveform is supported
		/// </summary>
		PULSING_BREATHING_WAVEFORM_SINE_WAVEFORM = 1 << 3,
		/// <summary>
		/// Square waveform is supported.
		/// </summary>
		PULSING_BREATHING_WAVEFORM_SQUARE_WAVEFORM = 1 << 4,
		/// <summary>
		/// Triangle waveform is supported
		/// </summary>
		PULSING_BREATHING_WAVEFORM_TRIANGLE_WAVEFORM = 1 << 5,
		/// <summary>
		/// Saw-tooth waveform is supported
		/// </summary>
		PULSING_BREATHING_WAVEFORM_SAW_TOOTH_WAVEFORM = 1 << 6,
		/// <summary>
		/// Shark fin waveform is supported
		/// </summary>
		PULSING_BREATHING_WAVEFORM_SHARK_FIN_WAVEFORM = 1 << 7,
		/// <summary>
		/// Exponential waveform is supported.
		/// </summary>
		PULSING_BREATHING_WAVEFORM_EXPONENTIAL = 1 << 8,
		/// <summary>
		/// Effect can be used for enabling/disabling led effect sync in another custom effect \(it is for time adjustment of led effect completion\).
		/// </summary>
		PULSING_BREATHING_WAVEFORM_SYNC_EFFECT_CAPABLE = 1 << 14,
		/// <summary>
		/// Enables providing custom effect period
		/// </summary>
		PULSING_BREATHING_WAVEFORM_PERIOD = 1 << 15,
		}

		/// <summary>
		/// Smooth Star Breathing capability flags
		/// </summary>
		public enum EFFECT_CAPABILITIES_SMOOTH_STAR_BREATHING : ushort {
		/// <summary>
		/// Unlike the cycling and wave enums, the sync and period flags here are bits 3 and 4
		/// rather than 14 and 15.
		/// </summary>
		SMOOTH_STAR_BREATHING_NOT_SUPPORTED = 0x00,
		SMOOTH_STAR_BREATHING_SUPPORTED = 1 << 0,
		SMOOTH_STAR_BREATHING_SPEED = 1 << 1,
		SMOOTH_STAR_BREATHING_INTENSITY = 1 << 2,
		/// <summary>
		/// Effect can be used for enabling/disabling led effect sync in another custom effect \(it is for time adjustment of led effect completion.\)
		/// </summary>
		SMOOTH_STAR_BREATHING_EFFECT_SYNC_CAPABLE = 1 << 3,
		/// <summary>
		/// Enables providing custom effect period
		/// </summary>
		SMOOTH_STAR_BREATHING_PERIOD = 1 << 4,
		}

		/// <summary>
		/// Smooth Wave capability flags
		/// </summary>
		public enum EFFECT_CAPABILITIES_SMOOTH_WAVE : ushort {
		SMOOTH_WAVE_NOT_SUPPORTED = 0x00,
		SMOOTH_WAVE_SUPPORTED = 1 << 0,
		/// <summary>
		/// Bit 1 is not assigned in this enum, so the intensity flag is bit 2.
		/// </summary>
		SMOOTH_WAVE_INTENSITY = 1 << 2,
		/// <summary>
		/// Effect can be used for enabling/disabling led effect sync in another custom effect \(it is for time adjustment of led effect completion\).
		/// </summary>
		SMOOTH_WAVE_SYNC_CAPABLE = 1 << 3,
		/// <summary>
		/// Enables providing custom effect period
		/// </summary>
		SMOOTH_WAVE_PERIOD = 1 << 4,
		}

		/// <summary>
		/// Fixed Color capability flags
		/// </summary>
		public enum EFFECT_CAPABILITIES_FIXED_COLOR : byte {
		/// <summary>
		/// This enum is byte-sized, unlike the other capability enums, which are ushort.
		/// </summary>
		FIXED_COLOR_NOT_SUPPORTED = 0x00,
		FIXED_COLOR_SUPPORTED = 1 << 0,
		FIXED_COLOR_RAMP_UP_DOWN = 1 << 1,
		FIXED_COLOR_NO_EFFECT = 1 << 2,
		}

		/// <summary>
		/// Custom Onboard Stored capability flags
		/// </summary>
		public enum EFFECT_CAPABILITIES_CUSTOM_ONBOARD_STORED : ushort {
		CUSTOM_ONBOARD_STORED_NOT_SUPPORTED = 0x00,
		CUSTOM_ONBOARD_STORED_SUPPORTED = 1 << 0,
		CUSTOM_ONBOARD_STORED_SEVERAL_SLOTS = 1 << 1,
		CUSTOM_ONBOARD_STORED_INTENSITY = 1 << 2,
		CUSTOM_ONBOARD_STORED_LOCATION_IN_SLOT = 1 << 3,
		CUSTOM_ONBOARD_STORED_FRAME_PERIOD = 1 << 4,
		CUSTOM_ONBOARD_STORED_EFFECT_CAN_BE_STARTED_AT_ANY_FRAME = 1 << 5,
		CUSTOM_ONBOARD_STORED_EFFECT_CAN_BE_STOPPED_AT_ANY_FRAME = 1 << 6,
		/// <summary>
		/// Effect can be used for enabling/disabling led effect sync in another working custom effect \(it is for time adjustment of led effect completion\).
		/// </summary>
		CUSTOM_ONBOARD_STORED_EFFECT_SYNC_CAPABLE = 1 << 14,
		}

		public enum SLOT_INFO_TYPE : byte {
		SLOT_STATE = 0x00,
		DEFAULTS = 0x01,
		UUID_0_10 = 0x02,
		UUID_11_16 = 0x03,
		EFCTNAME_0_10 = 0x04,
		EFCTNAME_11_21 = 0x05,
		EFCTNAME_21_31 = 0x06,
		}

		/// <summary>
		/// Notifies that user activity has been timed out or that activity is detected
		/// </summary>
		public class UserActivityEvent {
			/// <summary>
			/// Activity Type.
			/// </summary>
			public ACTIVITY_TYPE activity_type;
			/// <summary>
			/// Activity Type.
			/// </summary>
			public enum ACTIVITY_TYPE : byte {
			/// <summary>
			/// No user activity, timeout reached. Note that while the device is in the User Timeout state, no user activity should affect any visual state based on UserActivity. The device enters this state based on some timeout event. It should exit this state only in response to a user activity event \(mouse movement, keyboard key hit, etc.\).
			/// </summary>
			NO_ACTIVITY_TIMEOUT_REACHED = 0x00,
			/// <summary>
			/// User activity detected.
			/// </summary>
			USER_ACTIVITY_DETECTED = 0x01,
			} /* end public enum ACTIVITY_TYPE */

			/// <summary>
			/// A new event starts in the timeout state until activity_type is set.
			/// </summary>
			public UserActivityEvent(){
				activity_type = ACTIVITY_TYPE.NO_ACTIVITY_TIMEOUT_REACHED;
			}
		} /* end public class UserActivityEvent */


		/// <summary>
		/// LED effects
		/// </summary>
		public class EffectData {
			/// <summary>
			/// effect id
			/// </summary>
			public EFFECT_ID effect_id = EFFECT_ID.EFFECT_ID_DISABLED;
			public ByteBuffer data;
			///<summary>
			/// Constructor that receives a generic effect as input. The purpose of the constructor is to build an effect object starting from the plain generic effect data received from the device as the response to a getEffectInfo command.
			///</summary>
			public EffectData(EffectData copySource){ 
			effect_id = EFFECT_ID.EFFECT_ID_DISABLED;
			set_data(copySource);
			}
			/// <summary>
			/// Every effect is packed into this ten-byte buffer. All subclass accessors index bytes
			/// 0 to 9 only, so a buffer of any other size breaks that layout.
			/// </summary>
			public EffectData(){ effect_id = EFFECT_ID.EFFECT_ID_DISABLED;data = new ByteBuffer(10);}

		internal ByteBuffer get_data() { return data; }

		/// <summary>
		/// Copies both the id and the buffer from effect_data. In the subclass copy constructors
		/// the base constructor has already allocated a fresh ten-byte buffer, and this call then
		/// replaces it. The subclass constructor sets its own effect_id afterwards, so a source
		/// carrying a different id is retagged rather than rejected.
		/// </summary>
		internal void set_data(EffectData effect_data){
			effect_id	= effect_data.effect_id;
				data		= effect_data.data.Clone();
			// Keeps this instance reachable until the assignments above are finished.
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Changes only the tag. The bytes in data are left as they are, so they may no longer
		/// match the layout the new id expects.
		/// </summary>
		internal void set_effect_id(EFFECT_ID _effect_id){ effect_id	= _effect_id; }

		} /* end public class EffectData */
		/// <summary>
		/// Effect data Fixed
		/// </summary>
		public class EffectDataFixed : EffectData {
			/// <summary>
			/// Defines the static color that controls the internal registers. The color order is red, green, and blue, where Red is the low byte.
			/// </summary>
			public ValueType color { 
				get { 
					// Bytes 0, 1 and 2 are red, green and blue. Color.FromArgb with three
					// arguments sets alpha to 255. The result is boxed as ValueType, so callers
					// must unbox it to Color. There is no setter; to change the colour, write the
					// bytes in data directly.
					ValueType result = Color.FromArgb(data[0], data[1], data[2]);
					GC.KeepAlive(this);
					return result;
				} 
			}
			/// <summary>
			/// Color animation.
			/// </summary>
			public COLOR_ANIMATION color_animation { 
				get { 
					// Any byte value is cast to the enum, including values it does not name.
					var result = (COLOR_ANIMATION)data[3];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					// Only byte 3 is written; the colour bytes 0 to 2 stay as they are.
					data[3] = (byte)value;GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Constructor that receives a generic effect as input. The purpose of the constructor is to build an effect object starting from the plain generic effect data received from the device as the response to a getEffectInfo command.
			/// </summary>
			public EffectDataFixed(EffectData data) { set_data(data);	effect_id = EFFECT_ID.FIXED;}

			/// <summary>
			/// The base constructor runs first, so data is a new ten-byte buffer before the id is
			/// set.
			/// </summary>
			public EffectDataFixed() {effect_id	= EFFECT_ID.FIXED;}
			/// <summary>
			/// Color Animation.
			/// </summary>
			public enum COLOR_ANIMATION : byte {
			/// <summary>
			/// No Effect
			/// </summary>
			DEFAULT = 0x00,
			/// <summary>
			/// Intensity ramp up down
			/// </summary>
			RAMP_UP_DOWN = 0x01,
			/// <summary>
			/// No effect always ON
			/// </summary>
			NO_EFFECT = 0x02,
			} /* end public enum COLOR_ANIMATION */
		} /* end public class EffectDataFixed */
		/// <summary>
		/// Effect data Pulsing Breathing
		/// </summary>
		public class EffectDataPulsingBreathing : EffectData {
			/// <summary>
			/// The color is the normal RGB color value.
			/// </summary>
			public ValueType color { 
				get { 
					ValueType result = Color.FromArgb(data[0], data[1], data[2]);
					GC.KeepAlive(this);
					return result;
				} 
			}
			/// <summary>
			/// Setting the breathing speed, where the speed is the half period of a complete breath between ON to OFF or from OFF to ON.
			/// </summary>
			public int speed { 
				get { 
					// Speed occupies the single byte right after the three colour bytes.
					int result = data[3];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					// The value is truncated to its low eight bits, so 300 is stored as 44.
					data[3] = (byte)value;GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Constructor that receives a generic effect as input. The purpose of the constructor is to build an effect object starting from the plain generic effect data received from the device as the response to a getEffectInfo command.
			/// </summary>
			public EffectDataPulsingBreathing(EffectData data) { set_data(data);	effect_id = EFFECT_ID.PULSING_BREATHING;}

			public EffectDataPulsingBreathing() {effect_id	= EFFECT_ID.PULSING_BREATHING;}
		} /* end public class EffectDataPulsingBreathing */
		/// <summary>
		/// Effect data Cycling
		/// </summary>
		public class EffectDataCycling : EffectData {
			/// <summary>
			/// Configures the effect time to complete a cycle. Note: only some HW devices support this functionality.
			/// </summary>
			public int period { 
				get { 
					// Period is big-endian across bytes 5 (high) and 6 (low). For example, 1000 is
					// stored as 0x03, 0xE8.
					int result = (data[5] << 8) | data[6];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					// Only the low 16 bits are kept, so 70000 is stored as 4464.
					data[5] = (byte)(value>>8); data[6] = (byte)value;
					GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Setting cycling speed. \"1\" is the slowest and \"10\" is the fastest. \"0\" Save option, allows the firmware to adapt the effect, this could be some kind of intelligent power save system, for example.
			/// </summary>
			public int speed { 
				get { 
					// Speed shares byte 6 with the low byte of period. After period is set to
					// 0x0105, speed reads 5.
					int result = data[6];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					// Clearing the high byte makes period equal speed. After speed is set to 7,
					// period reads 7. The two properties are alternative views of the same two
					// bytes.
					data[5] = 0x00;
					data[6] = (byte)value;
					GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Defines the brightness value to be used in the LED effect.
			/// </summary>
			public int intensity { 
				get { 
					int result = data[7];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					// Byte 7 sits just after the period and speed bytes and is independent of
					// them.
					data[7] = (byte)value;
					GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Constructor that receives a generic effect as input. The purpose of the constructor is to build an effect object starting from the plain generic effect data received from the device as the response to a getEffectInfo command.
			/// </summary>
			public EffectDataCycling(EffectData data) { set_data(data);	effect_id = EFFECT_ID.CYCLING;}

			public EffectDataCycling() {effect_id	= EFFECT_ID.CYCLING;}
		} /* end public class EffectDataCycling */
		/// <summary>
		/// Effect data Color Wave
		/// </summary>
		public class EffectDataColorWave : EffectData {
			/// <summary>
			/// The field defines the color starting point in the blending effect.
			/// </summary>
			public ValueType start_color { 
				get { 
					ValueType result = Color.FromArgb(data[0], data[1], data[2]);
					GC.KeepAlive(this);
					return result;
				} 
			}
			/// <summary>
			/// The field defines the color stopping point in the blending effect.
			/// </summary>
			public ValueType stop_color { 
				get { 
					// The second colour occupies bytes 3 to 5, directly after the first.
					ValueType result = Color.FromArgb(data[3], data[4], data[5]);
					GC.KeepAlive(this);
					return result;
				} 
			}
			/// <summary>
			/// Configures the effect time to complete a cycle. Note: only some HW devices support this functionality.
			/// </summary>
			public int period { 
				get { 
					int result = (data[9] << 8) | data[6];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					data[9] = (byte)(value>>8); data[6] = (byte)value;
					GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Setting waving speed. \"1\" is the slowest and \"10\" is the fastest. \"0\" Save option, allows the firmware to adapt the effect.
			/// </summary>
			public int speed { 
				get { 
					int result = data[6];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					data[9] = 0x00;
					data[6] = (byte)value;
					GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// brightness control value
			/// </summary>
			public int intensity { 
				get { 
					// Intensity is byte 8 and animation is byte 7 in this layout.
					int result = data[8];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					data[8] = (byte)value;
					GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Animation.
			/// </summary>
			public ANIMATION animation { 
				get { 
					var result = (ANIMATION)data[7];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					data[7] = (byte)value;GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Constructor that receives a generic effect as input. The purpose of the constructor is to build an effect object starting from the plain generic effect data received from the device as the response to a getEffectInfo command.
			/// </summary>
			public EffectDataColorWave(EffectData data) { set_data(data);	effect_id = EFFECT_ID.COLOR_WAVE;}

			public EffectDataColorWave() {effect_id	= EFFECT_ID.COLOR_WAVE;}
			/// <summary>
			/// Animation.
			/// </summary>
			public enum ANIMATION : byte {
			/// <summary>
			/// BitField Reset Value: Always set to 0 for corrupted input. Equivalent to reset effect i.e. ANIMATION_HORIZONTAL
			/// </summary>
			DEFAULT = 0x00,
			/// <summary>
			/// Horizontal
			/// </summary>
			HORIZONTAL = 0x01,
			/// <summary>
			/// vertical \(if supported\)
			/// </summary>
			VERTICAL = 0x02,
			/// <summary>
			/// center\(s\) to side
			/// </summary>
			CENTER_OUT = 0x03,
			/// <summary>
			/// sides to center
			/// </summary>
			INWARD = 0x04,
			/// <summary>
			/// center to sides
			/// </summary>
			OUTWARD = 0x05,
			/// <summary>
			/// reverse to animation_horizontal
			/// </summary>
			REVERSE_HORIZONTAL = 0x06,
			/// <summary>
			/// reverse animation_vertical
			/// </summary>
			REVERSE_VERTICAL = 0x07,
			CENTER_IN = 0x08,
			} /* end public enum ANIMATION */
		} /* end public class EffectDataColorWave */
		/// <summary>
		/// Effect Starlight
		/// </summary>
		public class EffectDataStarlight : EffectData {
			/// <summary>
			/// Background color
			/// </summary>
			public ValueType sky_color { 
				get { 
					ValueType result = Color.FromArgb(data[0], data[1], data[2]);
					GC.KeepAlive(this);
					return result;
				} 
			}
			/// <summary>
			/// Star color
			/// </summary>
			public ValueType star_Color { 
				get { 
					ValueType result = Color.FromArgb(data[3], data[4], data[5]);
					GC.KeepAlive(this);
					return result;
				} 
			}
			/// <summary>
			/// Constructor that receives a generic effect as input. The purpose of the constructor is to build an effect object starting from the plain generic effect data received from the device as the response to a getEffectInfo command.
			/// </summary>
			public EffectDataStarlight(EffectData data) { set_data(data);	effect_id = EFFECT_ID.STARLIGHT;}

			public EffectDataStarlight() {effect_id	= EFFECT_ID.STARLIGHT;}
		} /* end public class EffectDataStarlight */
		/// <summary>
		/// EffectDataLightOnPress
		/// </summary>
		public class EffectDataLightOnPress : EffectData {
			/// <summary>
			/// Press color
			/// </summary>
			public ValueType press_color { 
				get { 
					ValueType result = Color.FromArgb(data[0], data[1], data[2]);
					GC.KeepAlive(this);
					return result;
				} 
			}
			/// <summary>
			/// Fade colour
			/// </summary>
			public ValueType release_Color { 
				get { 
					ValueType result = Color.FromArgb(data[3], data[4], data[5]);
					GC.KeepAlive(this);
					return result;
				} 
			}
			public int delay { 
				get { 
					// Delay is big-endian in bytes 6 (high) and 7 (low), after two three-byte
					// colours.
					int result = (data[6] << 8) | data[7];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					data[6] = (byte)(value>>8); data[7] = (byte)value;
					GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Constructor that receives a generic effect as input. The purpose of the constructor is to build an effect object starting from the plain generic effect data received from the device as the response to a getEffectInfo command.
			/// </summary>
			public EffectDataLightOnPress(EffectData data) { set_data(data);	effect_id = EFFECT_ID.LIGHT_ON_PRESS;}

			public EffectDataLightOnPress() {effect_id	= EFFECT_ID.LIGHT_ON_PRESS;}
		} /* end public class EffectDataLightOnPress */
		/// <summary>
		/// Effect Pulsing Breathing Waveform
		/// </summary>
		public class EffectDataPulsingBreathingWaveform : EffectData {
			/// <summary>
			/// The color is the normal RGB color value.
			/// </summary>
			public ValueType color { 
				get { 
					ValueType result = Color.FromArgb(data[0], data[1], data[2]);
					GC.KeepAlive(this);
					return result;
				} 
			}
			/// <summary>
			/// Configures the effect time to complete a cycle. Note: only some HW devices support this functionality.
			/// </summary>
			public int period { 
				get { 
					// Here period is big-endian in bytes 3 and 4, right after the colour.
					int result = (data[3] << 8) | data[4];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					data[3] = (byte)(value>>8); data[4] = (byte)value;
					GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Ignore when setting the period.
			/// </summary>
			public int speed { 
				get { 
					// Speed is the low byte of period. Setting period to 0x0203 makes speed read
					// 3.
					int result = data[4];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					// Clearing byte 3 makes period equal speed after a speed write.
					data[3] = 0x00;
					data[4] = (byte)value;
					GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Defines the waveform used.
			/// </summary>
			public ANIMATION animation { 
				get { 
					// The waveform selector is byte 5. The same numbers are used as the waveform
					// flags of EFFECT_CAPABILITIES_PULSING_BREATHING_WAVEFORM, but shifted: SINE
					// is 1 here and bit 3 there.
					var result = (ANIMATION)data[5];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					data[5] = (byte)value;GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Defines the brightness value to be used in the LED effect.
			/// </summary>
			public int intensity { 
				get { 
					int result = data[6];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					data[6] = (byte)value;
					GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Constructor that receives a generic effect as input. The purpose of the constructor is to build an effect object starting from the plain generic effect data received from the device as the response to a getEffectInfo command.
			/// </summary>
			public EffectDataPulsingBreathingWaveform(EffectData data) { set_data(data);	effect_id = EFFECT_ID.PULSING_BREATHING_WAVEFORM;}

			public EffectDataPulsingBreathingWaveform() {effect_id	= EFFECT_ID.PULSING_BREATHING_WAVEFORM;}
			/// <summary>
			/// Animation.
			/// </summary>
			public enum ANIMATION : byte {
			/// <summary>
			/// Default
			/// </summary>
			DEFAULT = 0x00,
			/// <summary>
			/// Sine
			/// </summary>
			SINE = 0x01,
			/// <summary>
			/// Square
			/// </summary>
			SQUARE = 0x02,
			/// <summary>
			/// Triangle
			/// </summary>
			TRIANGLE = 0x03,
			/// <summary>
			/// Sawtooth
			/// </summary>
			SAW_TOOTH = 0x04,
			/// <summary>
			/// Sharkfin
			/// </summary>
			SHARK_FIN = 0x05,
			/// <summary>
			/// Exponential \[xexpy\]
			/// </summary>
			EXPONENTIAL = 0x06,
			} /* end public enum ANIMATION */
		} /* end public class EffectDataPulsingBreathingWaveform */
		/// <summary>
		/// EffectDataKITT
		/// </summary>
		public class EffectDataKITT : EffectData {
			/// <summary>
			/// The Foreground color applied to the sweep
			/// </summary>
			public ValueType foreground_color { 
				get { 
					ValueType result = Color.FromArgb(data[0], data[1], data[2]);
					GC.KeepAlive(this);
					return result;
				} 
			}
			/// <summary>
			/// The Overlap% with which the LED sweeps
			/// </summary>
			public int led_overlap_percent { 
				get { 
					int result = data[3];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					data[3] = (byte)value;
					GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// The Duration of the Sweep in milliseconds
			/// </summary>
			public int period { 
				get { 
					// The sweep duration is big-endian in bytes 4 and 5. For example, 1500 ms is
					// stored as 0x05, 0xDC.
					int result = (data[4] << 8) | data[5];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					data[4] = (byte)(value>>8); data[5] = (byte)value;
					GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// The RGB Color to apply behind the KITT decay
			/// </summary>
			public ValueType background_color { 
				get { 
					// The background colour uses bytes 6 to 8, leaving byte 9 for brightness.
					ValueType result = Color.FromArgb(data[6], data[7], data[8]);
					GC.KeepAlive(this);
					return result;
				} 
			}
			/// <summary>
			/// The overall max intensity of the effect
			/// </summary>
			public int brightness { 
				get { 
					int result = data[9];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					data[9] = (byte)value;
					GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Constructor that receives a generic effect as input. The purpose of the constructor is to build an effect object starting from the plain generic effect data received from the device as the response to a getEffectInfo command.
			/// </summary>
			public EffectDataKITT(EffectData data) { set_data(data);	effect_id = EFFECT_ID.KITT;}

			public EffectDataKITT() {effect_id	= EFFECT_ID.KITT;}
		} /* end public class EffectDataKITT */
		/// <summary>
		/// EffectDataColorDecomposition
		/// </summary>
		public class EffectDataColorDecomposition : EffectData {
			/// <summary>
			/// Color Decomposition Period (16 b)
			/// </summary>
			public int period { 
				get { 
					// Bytes 0 to 5 have no accessor in this class; their contents are carried
					// through unchanged.
					int result = (data[6] << 8) | data[7];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					data[6] = (byte)(value>>8); data[7] = (byte)value;
					GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Global Brightness(8 b)
			/// </summary>
			public int brightness { 
				get { 
					int result = data[8];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					data[8] = (byte)value;
					GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Constructor that receives a generic effect as input. The purpose of the constructor is to build an effect object starting from the plain generic effect data received from the device as the response to a getEffectInfo command.
			/// </summary>
			public EffectDataColorDecomposition(EffectData data) { set_data(data);	effect_id = EFFECT_ID.COLOR_DECOMPOSITION;}

			public EffectDataColorDecomposition() {effect_id	= EFFECT_ID.COLOR_DECOMPOSITION;}
		} /* end public class EffectDataColorDecomposition */
		/// <summary>
		/// EffectDataSnipePulseCyanPink
		/// </summary>
		public class EffectDataSnipePulseCyanPink : EffectData {
			/// <summary>
			/// Intensity period (16 b)
			/// </summary>
			public int period { 
				get { 
					// Bytes 0 to 4 have no accessor here; only period and intensity can be edited.
					int result = (data[5] << 8) | data[6];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					data[5] = (byte)(value>>8); data[6] = (byte)value;
					GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Max intensity (8 b)
			/// </summary>
			public int intensity { 
				get { 
					int result = data[7];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					data[7] = (byte)value;
					GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Constructor that receives a generic effect as input. The purpose of the constructor is to build an effect object starting from the plain generic effect data received from the device as the response to a getEffectInfo command.
			/// </summary>
			public EffectDataSnipePulseCyanPink(EffectData data) { set_data(data);	effect_id = EFFECT_ID.SNIPE_PULSE_CYAN_PINK;}

			public EffectDataSnipePulseCyanPink() {effect_id	= EFFECT_ID.SNIPE_PULSE_CYAN_PINK;}
		} /* end public class EffectDataSnipePulseCyanPink */
		/// <summary>
		/// EffectDataNeuralWaveCyanPink
		/// </summary>
		public class EffectDataNeuralWaveCyanPink : EffectData {
			/// <summary>
			/// Intensity period (16 b)
			/// </summary>
			public int period { 
				get { 
					int result = (data[5] << 8) | data[6];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					data[5] = (byte)(value>>8); data[6] = (byte)value;
					GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Max intensity (8 b)
			/// </summary>
			public int intensity { 
				get { 
					int result = data[7];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					data[7] = (byte)value;
					GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Constructor that receives a generic effect as input. The purpose of the constructor is to build an effect object starting from the plain generic effect data received from the device as the response to a getEffectInfo command.
			/// </summary>
			public EffectDataNeuralWaveCyanPink(EffectData data) { set_data(data);	effect_id = EFFECT_ID.NEURAL_WAVE_CYAN_PINK;}

			public EffectDataNeuralWaveCyanPink() {effect_id	= EFFECT_ID.NEURAL_WAVE_CYAN_PINK;}
		} /* end public class EffectDataNeuralWaveCyanPink */
		/// <summary>
		/// EffectDataSnipePulseConfigurable
		/// </summary>
		public class EffectDataSnipePulseConfigurable : EffectData {
			/// <summary>
			/// Background Color (3 Bytes)
			/// </summary>
			public ValueType background_color { 
				get { 
					ValueType result = Color.FromArgb(data[0], data[1], data[2]);
					GC.KeepAlive(this);
					return result;
				} 
			}
			/// <summary>
			/// Foreground Color (3 Bytes)
			/// </summary>
			public ValueType foreground_color { 
				get { 
					ValueType result = Color.FromArgb(data[3], data[4], data[5]);
					GC.KeepAlive(this);
					return result;
				} 
			}
			/// <summary>
			/// Intensity period (16 b)
			/// </summary>
			public int period { 
				get { 
					int result = (data[6] << 8) | data[7];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					data[6] = (byte)(value>>8); data[7] = (byte)value;
					GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Max intensity (8 b)
			/// </summary>
			public int intensity { 
				get { 
					int result = data[8];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					data[8] = (byte)value;
					GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Constructor that receives a generic effect as input. The purpose of the constructor is to build an effect object starting from the plain generic effect data received from the device as the response to a getEffectInfo command.
			/// </summary>
			public EffectDataSnipePulseConfigurable(EffectData data) { set_data(data);	effect_id = EFFECT_ID.SNIPE_PULSE_CONFIGURABLE;}

			public EffectDataSnipePulseConfigurable() {effect_id	= EFFECT_ID.SNIPE_PULSE_CONFIGURABLE;}
		} /* end public class EffectDataSnipePulseConfigurable */
		/// <summary>
		/// EffectDataNeuralWaveConfigurable
		/// </summary>
		public class EffectDataNeuralWaveConfigurable : EffectData {
			/// <summary>
			/// Background Color (3 Bytes)
			/// </summary>
			public ValueType background_color { 
				get { 
					ValueType result = Color.FromArgb(data[0], data[1], data[2]);
					GC.KeepAlive(this);
					return result;
				} 
			}
			/// <summary>
			/// Foreground Color (3 Bytes)
			/// </summary>
			public ValueType foreground_color { 
				get { 
					ValueType result = Color.FromArgb(data[3], data[4], data[5]);
					GC.KeepAlive(this);
					return result;
				} 
			}
			/// <summary>
			/// Intensity period (16 b)
			/// </summary>
			public int period { 
				get { 
					int result = (data[6] << 8) | data[7];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					data[6] = (byte)(value>>8); data[7] = (byte)value;
					GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Max intensity (8 b)
			/// </summary>
			public int intensity { 
				get { 
					int result = data[8];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					data[8] = (byte)value;
					GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Constructor that receives a generic effect as input. The purpose of the constructor is to build an effect object starting from the plain generic effect data received from the device as the response to a getEffectInfo command.
			/// </summary>
			public EffectDataNeuralWaveConfigurable(EffectData data) { set_data(data);	effect_id = EFFECT_ID.NEURAL_WAVE_CONFIGURABLE;}

			public EffectDataNeuralWaveConfigurable() {effect_id	= EFFECT_ID.NEURAL_WAVE_CONFIGURABLE;}
		} /* end public class EffectDataNeuralWaveConfigurable */
		/// <summary>
		/// EffectDataHSVPulsingBreathing
		/// </summary>
		public class EffectDataHSVPulsingBreathing : EffectData {
			/// <summary>
			/// Hue of color between 0x0000 - 0x00FF (1 B)
			/// </summary>
			public int hue { 
				get { 
					// Hue, saturation and value each take one byte, so each ranges from 0 to 255.
					int result = data[0];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					data[0] = (byte)value;
					GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Staturation of color between 0x0000 - 0x00FF (1 B)
			/// </summary>
			public int saturation { 
				get { 
					int result = data[1];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					data[1] = (byte)value;
					GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Value of color between 0x0000 - 0x00FF (1 B)
			/// </summary>
			public int value { 
				get { 
					int result = data[2];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					data[2] = (byte)value;
					GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Intensity period (16 b)
			/// </summary>
			public int period { 
				get { 
					int result = (data[6] << 8) | data[7];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					data[6] = (byte)(value>>8); data[7] = (byte)value;
					GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Constructor that receives a generic effect as input. The purpose of the constructor is to build an effect object starting from the plain generic effect data received from the device as the response to a getEffectInfo command.
			/// </summary>
			public EffectDataHSVPulsingBreathing(EffectData data) { set_data(data);	effect_id = EFFECT_ID.HSV_PULSING_BREATHING;}

			public EffectDataHSVPulsingBreathing() {effect_id	= EFFECT_ID.HSV_PULSING_BREATHING;}
		} /* end public class EffectDataHSVPulsingBreathing */
		/// <summary>
		/// EffectDataColorCycleConfigurable
		/// </summary>
		public class EffectDataColorCycleConfigurable : EffectData {
			/// <summary>
			/// Staturation of color between 0x0000 - 0x00FF (1 B)
			/// </summary>
			public int saturation { 
				get { 
					// Only saturation is exposed among bytes 0 to 2. Bytes 0 and 2 pass through
					// unchanged.
					int result = data[1];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					data[1] = (byte)value;
					GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Intensity period (16 b)
			/// </summary>
			public int period { 
				get { 
					int result = (data[6] << 8) | data[7];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					data[6] = (byte)(value>>8); data[7] = (byte)value;
					GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Max intensity (8 b)
			/// </summary>
			public int intensity { 
				get { 
					int result = data[8];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					data[8] = (byte)value;
					GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Constructor that receives a generic effect as input. The purpose of the constructor is to build an effect object starting from the plain generic effect data received from the device as the response to a getEffectInfo command.
			/// </summary>
			public EffectDataColorCycleConfigurable(EffectData data) { set_data(data);	effect_id = EFFECT_ID.COLOR_CYCLING_CONFIGURABLE;}

			public EffectDataColorCycleConfigurable() {effect_id	= EFFECT_ID.COLOR_CYCLING_CONFIGURABLE;}
		} /* end public class EffectDataColorCycleConfigurable */
		/// <summary>
		/// EffectDataColorWaveConfigurable
		/// </summary>
		public class EffectDataColorWaveConfigurable : EffectData {
			/// <summary>
			/// Staturation of color between 0x0000 - 0x00FF (1 B)
			/// </summary>
			public int saturation { 
				get { 
					int result = data[1];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					data[1] = (byte)value;
					GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Intensity period (16 b)
			/// </summary>
			public int period { 
				get { 
					int result = (data[6] << 8) | data[7];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					data[6] = (byte)(value>>8); data[7] = (byte)value;
					GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Max intensity (8 b)
			/// </summary>
			public int intensity { 
				get { 
					int result = data[8];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					data[8] = (byte)value;
					GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Animation (8 b)
			/// </summary>
			public ANIMATION animation { 
				get { 
					// Animation uses the last byte, 9, in this layout.
					var result = (ANIMATION)data[9];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					data[9] = (byte)value;GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Constructor that receives a generic effect as input. The purpose of the constructor is to build an effect object starting from the plain generic effect data received from the device as the response to a getEffectInfo command.
			/// </summary>
			public EffectDataColorWaveConfigurable(EffectData data) { set_data(data);	effect_id = EFFECT_ID.COLOR_WAVE_CONFIGURABLE;}

			public EffectDataColorWaveConfigurable() {effect_id	= EFFECT_ID.COLOR_WAVE_CONFIGURABLE;}
			/// <summary>
			/// Animation.
			/// </summary>
			public enum ANIMATION : byte {
			/// <summary>
			/// BitField Reset Value: Always set to 0 for corrupted input. Equivalent to reset effect i.e. ANIMATION_HORIZONTAL
			/// </summary>
			DEFAULT = 0x00,
			/// <summary>
			/// Horizontal
			/// </summary>
			HORIZONTAL = 0x01,
			/// <summary>
			/// vertical \(if supported\)
			/// </summary>
			VERTICAL = 0x02,
			/// <summary>
			/// center\(s\) to side
			/// </summary>
			CENTER_OUT = 0x03,
			/// <summary>
			/// sides to center
			/// </summary>
			INWARD = 0x04,
			/// <summary>
			/// center to sides
			/// </summary>
			OUTWARD = 0x05,
			/// <summary>
			/// reverse to animation_horizontal
			/// </summary>
			REVERSE_HORIZONTAL = 0x06,
			/// <summary>
			/// reverse animation_vertical
			/// </summary>
			REVERSE_VERTICAL = 0x07,
			CENTER_IN = 0x08,
			} /* end public enum ANIMATION */
		} /* end public class EffectDataColorWaveConfigurable */
		/// <summary>
		/// EffectDataRippleConfigurable
		/// </summary>
		public class EffectDataRippleConfigurable : EffectData {
			/// <summary>
			/// Ripple Color (3 Bytes)
			/// </summary>
			public ValueType color { 
				get { 
					ValueType result = Color.FromArgb(data[0], data[1], data[2]);
					GC.KeepAlive(this);
					return result;
				} 
			}
			/// <summary>
			/// Ripple Saturation (1 B)
			/// </summary>
			public int ripple_saturation { 
				get { 
					int result = data[3];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					data[3] = (byte)value;
					GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Start Up Animation (1 B) 0: Disable, 1: Enable
			/// </summary>
			public bool skip_statup_animation { 
				get { 
					// Only exactly 0x01 reads as true; any other nonzero byte reads as false.
					bool result = data[4] == 0x01;
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					// Writes only 0x00 or 0x01.
					data[4] = value ? (byte)0x01 : (byte)0x00;
					GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Ripple Intensity Duration in ms (16 b)
			/// </summary>
			public int period { 
				get { 
					int result = (data[6] << 8) | data[7];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					data[6] = (byte)(value>>8); data[7] = (byte)value;
					GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Constructor that receives a generic effect as input. The purpose of the constructor is to build an effect object starting from the plain generic effect data received from the device as the response to a getEffectInfo command.
			/// </summary>
			public EffectDataRippleConfigurable(EffectData data) { set_data(data);	effect_id = EFFECT_ID.RIPPLE_CONFIGURABLE;}

			public EffectDataRippleConfigurable() {effect_id	= EFFECT_ID.RIPPLE_CONFIGURABLE;}
		} /* end public class EffectDataRippleConfigurable */
		/// <summary>
		/// EffectDataSmoothStarBreathing
		/// </summary>
		public class EffectDataSmoothStarBreathing : EffectData {
			/// <summary>
			/// First Choice color (3 Byte)
			/// </summary>
			public ValueType first_choice_color { 
				get { 
					ValueType result = Color.FromArgb(data[0], data[1], data[2]);
					GC.KeepAlive(this);
					return result;
				} 
			}
			/// <summary>
			/// Second Choice color (3 Byte)
			/// </summary>
			public ValueType second_choice_color { 
				get { 
					ValueType result = Color.FromArgb(data[3], data[4], data[5]);
					GC.KeepAlive(this);
					return result;
				} 
			}
			/// <summary>
			/// Intensity period (16 b)
			/// </summary>
			public int period { 
				get { 
					int result = (data[6] << 8) | data[7];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					data[6] = (byte)(value>>8); data[7] = (byte)value;
					GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Intensity (1 Byte)
			/// </summary>
			public int intensity { 
				get { 
					int result = data[8];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					data[8] = (byte)value;
					GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Constructor that receives a generic effect as input. The purpose of the constructor is to build an effect object starting from the plain generic effect data received from the device as the response to a getEffectInfo command.
			/// </summary>
			public EffectDataSmoothStarBreathing(EffectData data) { set_data(data);	effect_id = EFFECT_ID.SMOOTH_STAR_BREATHING;}

			public EffectDataSmoothStarBreathing() {effect_id	= EFFECT_ID.SMOOTH_STAR_BREATHING;}
		} /* end public class EffectDataSmoothStarBreathing */
		/// <summary>
		/// EffectDataSmoothWave
		/// </summary>
		public class EffectDataSmoothWave : EffectData {
			/// <summary>
			/// First Choice color (3 Byte)
			/// </summary>
			public ValueType first_choice_color { 
				get { 
					ValueType result = Color.FromArgb(data[0], data[1], data[2]);
					GC.KeepAlive(this);
					return result;
				} 
			}
			/// <summary>
			/// Second Choice color (3 Byte)
			/// </summary>
			public ValueType second_choice_color { 
				get { 
					ValueType result = Color.FromArgb(data[3], data[4], data[5]);
					GC.KeepAlive(this);
					return result;
				} 
			}
			/// <summary>
			/// Intensity period (16 b)
			/// </summary>
			public int period { 
				get { 
					int result = (data[6] << 8) | data[7];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					data[6] = (byte)(value>>8); data[7] = (byte)value;
					GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Intensity (1 Byte)
			/// </summary>
			public int intensity { 
				get { 
					int result = data[8];
					GC.KeepAlive(this);
					return result;
				} 
				set { 
					data[8] = (byte)value;
					GC.KeepAlive(this);

				} 
			}
			/// <summary>
			/// Constructor that receives a generic effect as input. The purpose of the constructor is to build an effect object starting from the plain generic effect data received from the device as the response to a getEffectInfo command.
			/// </summary>
			public EffectDataSmoothWave(EffectData data) { set_data(data);	effect_id = EFFECT_ID.SMOOTH_WAVE;}

			public EffectDataSmoothWave() {effect_id	= EFFECT_ID.SMOOTH_WAVE;}
		} /* end public class EffectDataSmoothWave */
		/// <summary>
		/// NVConfig
		/// </summary>
		public class NVConfig
		{
			/// <summary>
			/// Access type.
			/// </summary>
			public ACCESS_MODE access_mode = ACCESS_MODE.GET;
			/// <summary>
			/// Non-Volatile capabilities.
			/// </summary>
			public NV_CAPABILITIES capability = NV_CAPABILITIES.BOOTUP_EFFECT;
			/// <summary>
			/// Non-Volatile capability state.
			/// </summary>
			public NV_CAPABILITY_STATE capability_state = NV_CAPABILITY_STATE.NO_CHANGE;
			/// <summary>
			/// This is a plain integer with no range check.
			/// </summary>
			public int timeout_s = 0;
			public ByteBuffer res_block_1;
		} /* end public class NVConfig */
		/// <summary>
		/// LedBinInfo
		/// </summary>
		public class LedBinInfo
		{
			/// <summary>
			/// continuous logical number, first cluster \=\=0x00
			/// </summary>
			public int rgb_cluster_index = 0x00;
			/// <summary>
			/// LED bin settings index
			/// </summary>
			public LED_BIN_INDEX led_bin_index = LED_BIN_INDEX.BIN_VALUE_BRIGHTNESS;
			/// <summary>
			/// Access type.
			/// </summary>
			public ACCESS_MODE access_mode;
			/// <summary>
			/// These fields are stored as given; nothing here packs or validates them.
			/// </summary>
			public int combination1 = 0;
			public int combination2 = 0;
			public int combination3 = 0;
			public int combination4 = 0;
			public int combination5 = 0;
			public int bin_code_1 = 0;
			public int bin_code_2 = 0;
			/// <summary>
			/// Device dependent calibration factors to compensate of variation inside device.
			/// </summary>
			public int cali_factor_r = 0;
			public int cali_factor_g = 0;
			public int cali_factor_b = 0;
			/// <summary>
			/// R intensity.
			/// </summary>
			public int r_intensity = 0;
			/// <summary>
			/// G intensity.
			/// </summary>
			public int g_intensity = 0;
			/// <summary>
			/// B intensity.
			/// </summary>
			public int b_intensity = 0;
			/// <summary>
			/// Color matching function.
			/// </summary>
			public int r_cx = 0;
			/// <summary>
			/// Color matching function.
			/// </summary>
			public int g_cx = 0;
			/// <summary>
			/// Color matching function.
			/// </summary>
			public int b_cx = 0;
			/// <summary>
			/// Color matching function.
			/// </summary>
			public int w_cx = 0;
			/// <summary>
			/// Color matching function.
			/// </summary>
			public int r_cy = 0;
			/// <summary>
			/// Color matching function.
			/// </summary>
			public int g_cy = 0;
			/// <summary>
			/// Color matching function.
			/// </summary>
			public int b_cy = 0;
			/// <summary>
			/// Color matching function.
			/// </summary>
			public int w_cy = 0;
		} /* end public class LedBinInfo */
		/// <summary>
		/// LED control EventNotification
		/// </summary>
		public class SWControlConfig
		{
			/// <summary>
			/// Access type.
			/// </summary>
			public ACCESS_MODE access_mode;
			/// <summary>
			/// LED control SW control flags
			/// </summary>
			public byte sw_control_flags = 0x00;
			/// <summary>
			/// LED control Event Notification flags
			/// </summary>
			public byte event_notification_flags = 0x00;
			/// <summary>
			/// Reserved for future raw data packing
			/// </summary>
			public ByteBuffer res_block_1;

			/// <summary>
			/// LED control EventNotification flags
			/// </summary>
			public enum EVENT_NOTIFICATION_FLAGS : byte {
			/// <summary>
			/// These are bit flags meant to be combined into event_notification_flags.
			/// </summary>
			ENABLE_EFFECTS_SYNC_NOTIF = 1 << 0,
			ENABLE_USER_ACTIVITY_NOTIF = 1 << 1,
			ENABLE_NO_USER_ACTIVITY_TIMEOUT_NOTIF = 1 << 2,
			}

			/// <summary>
			/// LED control flags
			/// </summary>
			public enum SW_CONTROL_FLAGS : byte {
			/// <summary>
			/// These are bit flags meant to be combined into sw_control_flags.
			/// </summary>
			ENABLE_SW_CONTROL_OF_ALL_RGB_CLUSTERS = 1 << 0,
			ENABLE_SW_CONTROL_OF_POWER_MODES = 1 << 1,
			}
			} /* end public class SWControlConfig */
		/// <summary>
		/// RGBPowerModeConfig
		/// </summary>
		public class RGBPowerModeConfig
		{
			/// <summary>
			/// Access Mode.
			/// </summary>
			public ACCESS_MODE access_mode;
			/// <summary>
			/// RGB power mode flags bitfield
			/// </summary>
			public int rgb_power_mode_flags = 0x0000;
			/// <summary>
			/// No activity Time out to power save mode in seconds. Value 0 disables timeout.
			/// </summary>
			public int rgb_no_act_timeout_to_p_save = 0x0000;
			/// <summary>
			/// No activity Time out to power off mode in seconds. Value 0 disables timeout.
			/// </summary>
			public int rgb_no_act_timeout_to_off = 0x0000;
			public ByteBuffer res_block_1;
		} /* end public class RGBPowerModeConfig */
		/// <summary>
		/// RGBPowerMode
		/// </summary>
		public class RGBPowerMode
		{
			/// <summary>
			/// Access Mode.
			/// </summary>
			public ACCESS_MODE access_mode;
			/// <summary>
			/// Value is setPowerMode, power modes reported by Feature function
			/// </summary>
			public RGB_POWER_MODE power_mode = RGB_POWER_MODE.FULL_RGB;
			public ByteBuffer res_block_1;

			/// <summary>
			/// RGB Power mode settings
			/// </summary>
			public enum RGB_POWER_MODE : byte {
			/// <summary>
			/// Full LED power function.
			/// </summary>
			FULL_RGB = 0x01,
			/// <summary>
			/// Power save mode.
			/// </summary>
			POWER_SAVE = 0x02,
			/// <summary>
			/// Power off mode.
			/// </summary>
			POWER_OFF = 0x03,
			}
		} /* end public class RGBPowerMode */
		/// <summary>
		/// Reflects updated synchronize custom effects counter for use with the synchronize effect feature
		/// </summary>
		public class EffectSyncEvent
		{
			/// <summary>
			/// continuous logical number, first cluster \=\=0x00
			/// </summary>
			public int rgb_cluster_index = 0x00;
			/// <summary>
			/// counter value
			/// </summary>
			public int effect_counter = 0x00;
		} /* end public class EffectSyncEvent */
		public class DeviceInfo
		{
			/// <summary>
			/// n<\=Max_Cluster-1 parameter in the function input represents the RGB cluster index in the FW\`s RGB clusters array, does not always corresponds to the logical LED cluster index seen by the user. The user may input 255\(0xff\) in order to get info of any RGB cluster.
			/// </summary>
			public int rgb_cluster_index = 255;
			/// <summary>
			/// This also defaults to 255.
			/// </summary>
			public int rgb_cluster_effect_index = 255;
			/// <summary>
			/// number of available RGB clusters
			/// </summary>
			public int rgb_cluster_count = 0x00;
			/// <summary>
			/// number of available multi-cluster effects
			/// </summary>
			public int multi_cluster_effect_count = 0x00;
			/// <summary>
			/// generic device info bit field
			/// </summary>
			public int nv_capabilities = 0x0000;
			/// <summary>
			/// extended capabilities
			/// </summary>
			public int ext_capabilities = 0x0000;
			/// <summary>
			/// General info is the default request type.
			/// </summary>
			public TYPE_OF_INFO type_of_info = TYPE_OF_INFO.GENERAL_INFO;
			public ByteBuffer res_block_1;

			/// <summary>
			/// Extended capabilities
			/// </summary>
			public enum EXT_CAPABILITIES : byte {
			/// <summary>
			/// Function to enable event number for on-board effect is supported
			/// </summary>
			GET_ZONE_EFFECT = 1 << 0,
			/// <summary>
			/// Function to get detailed effect settings is not supported
			/// </summary>
			GET_EFFECT_SETTINGS_NOT_SUPPORTED = 1 << 1,
			/// <summary>
			/// Function to set LED Bin Info is supported
			/// </summary>
			SET_LED_BIN_INFO = 1 << 2,
			/// <summary>
			/// Whole device is Monochrome
			/// </summary>
			DEVICE_MONOCHROME = 1 << 3,
			/// <summary>
			/// Synchronize Effect not supported
			/// </summary>
			SYNCHRONIZE_EFFECT_NOT_SUPPORTED = 1 << 4,
			} /* end public enum EXT_CAPABILITIES */
		} /* end public class DeviceInfo */
		/// <summary>
		/// RGBClusterInfo
		/// </summary>
		public class RGBClusterInfo
		{
			/// <summary>
			/// continuous logical number, first cluster \=\=0x00
			/// </summary>
			public int rgb_cluster_index = 0x00;
			/// <summary>
			/// index of custom effect supported by RGB cluster
			/// </summary>
			public int rgb_cluster_effect_index = 255;
			/// <summary>
			/// Defines the region of the device to be controlled. Default value.
			/// </summary>
			public int location_effect = 0x00;
			public int effects_number = 0x00;
			/// <summary>
			/// Whether the FW is able to keep the effect always ON, always OFF or ON for a short period of time then OFF.
			/// </summary>
			public DISPLAY_PERSISTENCY_CAPABILITIES display_persistency_capabilities = DISPLAY_PERSISTENCY_CAPABILITIES.DISPLAY_PERSISTENCY_NOT_SUPPORTED;
			/// <summary>
			/// Whether FW supports persisting the effect configurations when power is turned off on the device.
			/// </summary>
			public EFFECT_PERSISTENCY_CAPABILITIES effect_persistency_capabilities = EFFECT_PERSISTENCY_CAPABILITIES.EFFECT_PERSISTENCY_NOT_SUPPORTED;
			/// <summary>
			/// Indicate if the multi-LED pattern capabilities are supported in the LED zone.
			/// </summary>
			public MULTILED_PATTERN_CAPABILITIES multiled_pattern_capabilities = MULTILED_PATTERN_CAPABILITIES.MULTILED_PATTERNS_NOT_SUPPORTED;
			public TYPE_OF_INFO type_of_info = TYPE_OF_INFO.GENERAL_INFO;
			public ByteBuffer res_block_1;
			/// <summary>
			/// Location effect.
			/// </summary>
			public enum LOCATION_EFFECT : byte {
			/// <summary>
			/// Default
			/// </summary>
			PRIMARY = 0x01,
			/// <summary>
			/// Configurable logo
			/// </summary>
			LOGO = 0x02,
			} /* end public enum LOCATION_EFFECT */

			/// <summary>
			/// Animation.
			/// </summary>
			public enum ANIMATION : byte {
			/// <summary>
			/// BitField Reset Value: Always set to 0 for corrupted input. Equivalent to reset effect i.e. ANIMATION_HORIZONTAL
			/// </summary>
			DEFAULT = 0x00,
			/// <summary>
			/// Horizontal
			/// </summary>
			HORIZONTAL = 0x01,
			/// <summary>
			/// vertical \(if supported\)
			/// </summary>
			VERTICAL = 0x02,
			/// <summary>
			/// center\(s\) to side
			/// </summary>
			CENTER_OUT = 0x03,
			/// <summary>
			/// sides to center
			/// </summary>
			INWARD = 0x04,
			/// <summary>
			/// center to sides
			/// </summary>
			OUTWARD = 0x05,
			/// <summary>
			/// reverse to animation_horizontal
			/// </summary>
			REVERSE_HORIZONTAL = 0x06,
			/// <summary>
			/// reverse animation_vertical
			/// </summary>
			REVERSE_VERTICAL = 0x07,
			CENTER_IN = 0x08,
			} /* end public enum ANIMATION */

			/// <summary>
			/// Display persistency.
			/// </summary>
			public enum DISPLAY_PERSISTENCY_CAPABILITIES : byte {
			/// <summary>
			/// No support for effect persistence
			/// </summary>
			DISPLAY_PERSISTENCY_NOT_SUPPORTED = 0x00,
			/// <summary>
			/// Support for the LED zone effect to stay always ON
			/// </summary>
			EVENT_DISPLAY_ALWAYS_ON = 0x01,
			/// <summary>
			/// Support for the LED zone effect to stay always OFF
			/// </summary>
			EVENT_DISPLAY_ALWAYS_OFF = 0x02,
			/// <summary>
			/// Support for the LED zone effect to stay ON then OFF
			/// </summary>
			EVENT_DISPLAY_ON_THEN_OFF = 0x03,
			} /* end public enum DISPLAY_PERSISTENCY_CAPABILITIES */

			/// <summary>
			/// Effect persistency.
			/// </summary>
			public enum EFFECT_PERSISTENCY_CAPABILITIES : byte {
			/// <summary>
			/// No support for effect persistence
			/// </summary>
			EFFECT_PERSISTENCY_NOT_SUPPORTED = 0x00,
			/// <summary>
			/// Support for effect and effect id persistence on non-volatile memory
			/// </summary>
			EFFECT_PERSISTENCE_SUPPORTED_ON_NON_VOLATILE = 0x01,
			} /* end public enum EFFECT_PERSISTENCY_CAPABILITIES */

			/// <summary>
			/// Multi-LED Pattern Capabilities.
			/// </summary>
			public enum MULTILED_PATTERN_CAPABILITIES : byte {
			/// <summary>
			/// No support for multiled-patterns
			/// </summary>
			MULTILED_PATTERNS_NOT_SUPPORTED = 0x00,
			/// <summary>
			/// Support for multiled-patterns
			/// </summary>
			MULTILED_PATTERNS_SUPPORTED = 0x01,
			} /* end public enum MULTILED_PATTERN_CAPABILITIES */

		} /* end public class RGBClusterInfo */
		/// <summary>
		/// Preconfigured effect.
		/// </summary>
		public class EffectInfo
		{
			/// <summary>
			/// continuous logical number, first cluster \=\=0x00
			/// </summary>
			public int rgb_cluster_index = 0x00;
			/// <summary>
			/// index of custom effect supported by RGB cluster
			/// </summary>
			public int rgb_cluster_effect_index = 0x00;
			/// <summary>
			/// effect id
			/// </summary>
			public EFFECT_ID effect_id = EFFECT_ID.EFFECT_ID_DISABLED;
			/// <summary>
			/// effect capabilities
			/// </summary>
			public int effect_capabilities = 0x0000;
			/// <summary>
			/// Period value is best describe when reading doc for effect_capabilities attribute as per effect capability.
			/// </summary>
			public int effect_period = 0x0000;
		} /* end public class EffectInfo */
		/// <summary>
		/// Store the effects in a specified NV block. There is a given usage count for each custom effect, firmware defines a threshold for the count.
		/// </summary>
		public class OnboardEffectInfo
		{
			/// <summary>
			/// continuous logical number, first cluster \=\=0x00
			/// </summary>
			public int rgb_cluster_index = 0x00;
			/// <summary>
			/// index of custom effect supported by RGB cluster
			/// </summary>
			public int rgb_cluster_effect_index = 0x00;
			/// <summary>
			/// custom effect storage slot
			/// </summary>
			public int slot = 0x00;
			/// <summary>
			/// bitfield indicating validity of the returned data
			/// </summary>
			public int data_validity = 0x00;
			public int length_frames = 0x00;
			public ByteBuffer res_block_1;
			public int init_frame = 0x00;
			public int length_frames_to_play = 0x00;
			public int frame_period_ms = 0x00;
			public int intensity = 0x00;
			public ByteBuffer res_block_2;
			public string uuid;
			public ByteBuffer res_block_3;
			public string effect_name;
			public ByteBuffer res_block_4;
		} /* end public class OnboardEffectInfo */
	#endregion

    #region Ev Subscriptions

		/// <summary>
		/// Native callbacks receive raw pointers, so these delegates are unsafe and must not
		/// outlive the memory the pointers refer to.
		/// </summary>
		private unsafe delegate void EffectSyncEventHandler(device* sender, NativeStandard.EffectSyncNotification* notification);
		private unsafe delegate void UserActivityEventHandler(device* sender, NativeStandard.UserActivityNotification* notification);
		/// <summary>
		/// These fields hold a managed reference to each delegate instance for as long as this
		/// object is referenced.
		/// </summary>
		private EffectSyncEventHandler m_on_effect_sync_event;
		private UserActivityEventHandler m_on_user_activity_event;

		public unsafe Feature8071(DeviceBase device) : base(device, new FeatureDescr(device, 0x8071))
		{
			m_on_effect_sync_event = (sender, notification) => raise_OnEffectSyncBroadcast(new EffectSyncEvent {
				rgb_cluster_index = notification->rgb_cluster_index,
				effect_counter = notification->effect_counter });
			m_on_user_activity_event = (sender, notification) => raise_OnUserActivityBroadcast(new UserActivityEvent {
				activity_type = (UserActivityEvent.ACTIVITY_TYPE)notification->activity_type });
			Subscribe(0, m_on_effect_sync_event);
			Subscribe(1, m_on_user_activity_event);
		}

		/// <summary>
		/// Reflects updated synchronize custom effects counter for use with the synchronize effect feature
		/// </summary>
		public event Action<EffectSyncEvent> OnEffectSyncBroadcast;

		protected void raise_OnEffectSyncBroadcast(EffectSyncEvent sync_event)
		{
			// Copying the event to a local means an unsubscribe on another thread between the null
			// check and the call cannot cause a null invocation.
			Action<EffectSyncEvent> handler = OnEffectSyncBroadcast;
			// With no subscribers, the notification is dropped silently.
			if (handler != null) handler(sync_event);
		}

		/// <summary>
		/// Notifies that user activity has been timed out or that activity is detected
		/// </summary>
		public event Action<UserActivityEvent> OnUserActivityBroadcast;

		protected void raise_OnUserActivityBroadcast(UserActivityEvent activity_event)
		{
			// The local copy guards against a concurrent unsubscribe, as above.
			Action<UserActivityEvent> handler = OnUserActivityBroadcast;
			if (handler != null) handler(activity_event);
		}


    #endregion
	}
}
