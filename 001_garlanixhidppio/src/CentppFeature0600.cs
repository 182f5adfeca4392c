/*
 * Models the requests, replies and effect parameters of lighting feature 0x0600, and turns two
 * kinds of native device notification into managed events. Most nested classes only hold fields
 * with preset defaults. Effect parameters live in a 10-byte buffer owned by EffectData. Each
 * EffectData subclass fixes one EFFECT_ID and maps its own byte offsets in that buffer to
 * properties, storing 16-bit values high byte first. The constructor registers two pointer-based
 * callbacks through Subscribe. Each callback copies the notification into a managed object and
 * raises OnEffectSyncBroadcast or OnUserActivityBroadcast, whose handler lists are changed under a
 * lock on the feature instance.
 */
using System;
using System.Drawing;

namespace garlanix.hidppio
{
	/// <summary>
	/// Sealed feature wrapper; its constructor passes 0x0600 to FeatureDescr and wires
	/// notifications to events, and its nested types carry the data exchanged for this feature.
	/// </summary>
	public sealed class CentppFeature0600 :
		Feature
	{
		/// <summary>
		/// Field holder for device-level info; callers read the counts and capability masks from
		/// it.
		/// </summary>
		public class DeviceInfo
		{
			public DeviceInfo()
			{
				// manually set default values
				this.rgb_cluster_index = 0xFF;
				// Both cluster indexes start at 0xFF, while the counts and masks start at 0, so a
				// fresh object reports no clusters and no capabilities.
				this.rgb_cluster_effect_index = 0xFF;
				this.rgb_cluster_count = 0;
				this.multi_cluster_effect_count = 0;
				this.nv_capabilities = 0;
				this.ext_capabilities = 0;

				// Starts as GENERAL_INFO; res_block_1 is not set here and stays null until
				// assigned.
				this.type_of_info = (CentppFeature0600.TYPE_OF_INFO.GENERAL_INFO);
			}

			public int                        rgb_cluster_index;
			public int                        rgb_cluster_effect_index;
			public int                        rgb_cluster_count;
			public int                        multi_cluster_effect_count;
			/// <summary>
			/// Bit mask tested against NV_CAPABILITIES values; zero means no bit is set.
			/// </summary>
			public int                        nv_capabilities;
			/// <summary>
			/// Bit mask tested against EXT_CAPABILITIES; for example 0x0A has
			/// GET_EFFECT_SETTINGS_NOT_SUPPORTED (0x02) and DEVICE_MONOCHROME (0x08) set and
			/// nothing else.
			/// </summary>
			public int                        ext_capabilities;

			public CentppFeature0600.TYPE_OF_INFO    type_of_info;

			/// <summary>
			/// Each member is a single bit, so members are combined with OR and tested with AND
			/// against ext_capabilities, which is held as int and needs a cast for the test.
			/// </summary>
			public enum EXT_CAPABILITIES : byte
			{
				GET_ZONE_EFFECT                   = 0x01,
				GET_EFFECT_SETTINGS_NOT_SUPPORTED = 0x02,
				SET_LED_BIN_INFO                  = 0x04,
				DEVICE_MONOCHROME                 = 0x08,
				SYNCHRONIZE_EFFECT_NOT_SUPPORTED  = 0x10
			}
			
			public ByteBuffer  res_block_1;
		}
		
		/// <summary>
		/// Per-cluster info; the enum fields start at their NOT_SUPPORTED members, so a fresh
		/// object claims no persistency or pattern support.
		/// </summary>
		public class RGBClusterInfo
		{
			public RGBClusterInfo()
			{
				// manually set default values
				this.rgb_cluster_index = 0;
				// Unlike DeviceInfo, the cluster index defaults to 0 while only the effect index
				// defaults to 0xFF.
				this.rgb_cluster_effect_index = 0xFF;
				this.location_effect = 0;
				this.effects_number = 0;
				this.display_persistency_capabilities = (CentppFeature0600.RGBClusterInfo.DISPLAY_PERSISTENCY_CAPABILITIES.DISPLAY_PERSISTENCY_NOT_SUPPORTED);
				this.effect_persistency_capabilities = (CentppFeature0600.RGBClusterInfo.EFFECT_PERSISTENCY_CAPABILITIES.EFFECT_PERSISTENCY_NOT_SUPPORTED);
				this.multiled_pattern_capabilities = (CentppFeature0600.RGBClusterInfo.MULTILED_PATTERN_CAPABILITIES.MULTILED_PATTERNS_NOT_SUPPORTED);
				this.type_of_info = (CentppFeature0600.TYPE_OF_INFO.GENERAL_INFO);
			}

			/// <summary>
			/// Same numbering as EffectDataColorWave.ANIMATION, 0 through 8.
			/// </summary>
			public enum ANIMATION : byte
			{
				DEFAULT          = 0x00,
				HORIZONTAL       = 0x01,
				VERTICAL         = 0x02,
				CENTER_OUT       = 0x03,
				INWARD           = 0x04,
				OUTWARD          = 0x05,
				REVERSE_HORIZONTAL= 0x06,
				REVERSE_VERTICAL = 0x07,
				CENTER_IN        = 0x08
			}

			public enum DISPLAY_PERSISTENCY_CAPABILITIES : byte
			{
				DISPLAY_PERSISTENCY_NOT_SUPPORTED = 0x00,
				EVENT_DISPLAY_ALWAYS_ON           = 0x01,
				EVENT_DISPLAY_ALWAYS_OFF          = 0x02,
				/// <summary>
				/// EVENT_DISPLAY_ON_THEN_OFF is 0x03, equal to ALWAYS_ON | ALWAYS_OFF.
				/// </summary>
				EVENT_DISPLAY_ON_THEN_OFF         = 0x03
			}

			public enum EFFECT_PERSISTENCY_CAPABILITIES : byte
			{
				EFFECT_PERSISTENCY_NOT_SUPPORTED         = 0x00,
				EFFECT_PERSISTENCE_SUPPORTED_ON_NON_VOLATILE= 0x01
			}

			/// <summary>
			/// Has no member for 0, so a fresh object's location_effect of 0 matches no named value
			/// here.
			/// </summary>
			public enum LOCATION_EFFECT : byte
			{
				PRIMARY   = 0x01,
				LOGO      = 0x02,
			}

			public enum MULTILED_PATTERN_CAPABILITIES : byte
			{
				MULTILED_PATTERNS_NOT_SUPPORTED = 0x00,
				MULTILED_PATTERNS_SUPPORTED     = 0x01,
			}
			public           int                        rgb_cluster_index;
			public           int                        rgb_cluster_effect_index;
			/// <summary>
			/// Held as int; comparing it with LOCATION_EFFECT needs a cast.
			/// </summary>
			public           int                        location_effect;
			public           int                        effects_number;

			public CentppFeature0600.RGBClusterInfo.DISPLAY_PERSISTENCY_CAPABILITIES
			                                            display_persistency_capabilities;
			public CentppFeature0600.RGBClusterInfo.EFFECT_PERSISTENCY_CAPABILITIES
			                                            effect_persistency_capabilities;
			public CentppFeature0600.RGBClusterInfo.MULTILED_PATTERN_CAPABILITIES
			                                            multiled_pattern_capabilities;

			public CentppFeature0600.TYPE_OF_INFO       type_of_info;

			public ByteBuffer    res_block_1;
		}
		
		/// <summary>
		/// Describes one effect of one cluster; effect_capabilities is a raw mask read against the
		/// EFFECT_CAPABILITIES_* enum that matches effect_id.
		/// </summary>
		public class EffectInfo
		{
			public EffectInfo()
			{
				// manually set default values
				this.rgb_cluster_index = 0;
				this.rgb_cluster_effect_index = 0;
				this.effect_id = (CentppFeature0600.EFFECT_ID.EFFECT_ID_DISABLED);
				this.effect_capabilities = 0;
				this.effect_period = 0;
			}
			public                                     int                        rgb_cluster_index;
			public                                     int                        rgb_cluster_effect_index;
			public                                     CentppFeature0600.EFFECT_ID     effect_id;
			/// <summary>
			/// Held as int because the capability enums are ushort, except the byte-sized
			/// FIXED_COLOR set; for example 0x8003 under COLOR_CYCLING means SUPPORTED, SPEED and
			/// PERIOD.
			/// </summary>
			public                                     int                        effect_capabilities;
			public                                     int                            effect_period;
		}
		
		/// <summary>
		/// Field holder for an onboard-stored effect slot; the strings and the four reserved
		/// buffers are not set by the constructor and stay null.
		/// </summary>
		public class OnboardEffectInfo
		{
			public OnboardEffectInfo()
			{
				// manually set default values
				this.rgb_cluster_index = 0;
				this.rgb_cluster_effect_index = 0;
				this.slot = 0;
				this.data_validity = 0;
				this.length_frames = 0;
				this.init_frame = 0;
				this.length_frames_to_play = 0;
				this.frame_period_ms = 0;
				this.intensity = 0;
			}
			
			public int                        rgb_cluster_index;
			public int                        rgb_cluster_effect_index;
			public int                        slot;
			public int                        data_validity;
			public int                        length_frames;
			public ByteBuffer        res_block_1;
			public int                        init_frame;
			public int                        length_frames_to_play;
			public int                        frame_period_ms;
			public int                        intensity;
			public ByteBuffer        res_block_2;
			public string                     uuid;
			public ByteBuffer        res_block_3;
			public string                     effect_name;
			public ByteBuffer        res_block_4;
		}

		/// <summary>
		/// Base of every effect parameter type: one EFFECT_ID plus a data buffer that the subclass
		/// properties index directly by byte offset.
		/// </summary>
		public class EffectData
		{		
			/// <summary>
			/// Copy constructor; the DISABLED id set first is replaced by set_data with the
			/// source's id, and a null source throws when set_data reads its members.
			/// </summary>
			public EffectData(EffectData copySource)
			{
				this.effect_id = CentppFeature0600.EFFECT_ID.EFFECT_ID_DISABLED;
				this.set_data(copySource);
			}
			
			public EffectData()
			{
				this.effect_id = CentppFeature0600.EFFECT_ID.EFFECT_ID_DISABLED;
				// Ten bytes is the full parameter area; the subclasses index bytes 0 through 9,
				// and KITT uses all ten.
				this.data = new ByteBuffer(10);
			}

			/// <summary>
			/// Returns the data field itself, so changes made through the returned object are the
			/// changes this effect sees.
			/// </summary>
			internal ByteBuffer get_data()
			{
				return(this.data);
			}
			
			/// <summary>
			/// Lets code in the assembly relabel the effect without touching its parameter bytes.
			/// </summary>
			internal void set_effect_id(CentppFeature0600.EFFECT_ID _effect_id)
			{
				this.effect_id = _effect_id;
			}
			
			/// <summary>
			/// Copies both the id and the buffer, storing the result of Clone rather than the
			/// source's own buffer field; a null argument, or a source whose data is null, throws.
			/// </summary>
			internal void set_data(CentppFeature0600.EffectData effect_data)
			{
				effect_id = effect_data.effect_id;
				this.data = effect_data.data.Clone();
				// GC.KeepAlive keeps this instance reachable until this point; every property
				// accessor below ends with the same call.
				GC.KeepAlive(this);
			}

			public CentppFeature0600.EFFECT_ID  effect_id;
			public ByteBuffer data;
		}
		
		/// <summary>
		/// Fixed color: RGB in bytes 0 to 2 and the animation in byte 3.
		/// </summary>
		public class EffectDataFixed :
			EffectData
		{
			/// <summary>
			/// The implicit base constructor first allocates a 10-byte buffer, set_data then
			/// replaces id and buffer from the source, and the id is forced back to FIXED
			/// afterwards, so any source is read under the fixed-color layout.
			/// </summary>
			public EffectDataFixed(CentppFeature0600.EffectData data)
			{
				this.set_data(data);
				this.effect_id = CentppFeature0600.EFFECT_ID.FIXED;
			}

			/// <summary>
			/// The implicit base constructor supplies the zeroed 10-byte buffer; only the id is
			/// changed here, and every other subclass default constructor works the same way.
			/// </summary>
			public EffectDataFixed()
			{
				effect_id = CentppFeature0600.EFFECT_ID.FIXED;
			}

			/// <summary>
			/// Read-only and boxed as ValueType, so callers unbox it to Color; the three-argument
			/// FromArgb sets alpha to 255, for example bytes 255,128,0 give an opaque orange.
			/// </summary>
			public ValueType color
			{
				get
				{
					ValueType ret_val = Color.FromArgb(this.data[0], this.data[1],
					                               this.data[2]);
					GC.KeepAlive(this);
					return(ret_val);
				}
			}
			
			public CentppFeature0600.EffectDataFixed.COLOR_ANIMATION color_animation
			{
				get
				{
					CentppFeature0600.EffectDataFixed.COLOR_ANIMATION ret_val =
					                           (CentppFeature0600.EffectDataFixed.COLOR_ANIMATION)
					                           this.data[3];
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					// The enum is byte-sized, so the cast stores it unchanged; reading back an
					// undefined byte yields an unnamed enum value, not an exception.
					this.data[3] = (byte)value;
					GC.KeepAlive(this);
				}
			}
			/// <summary>
			/// Each value v has the capability bit 1 &lt;&lt; v in EFFECT_CAPABILITIES_FIXED_COLOR:
			/// RAMP_UP_DOWN 1 gives 0x02 and NO_EFFECT 2 gives 0x04.
			/// </summary>
			public enum COLOR_ANIMATION : byte
			{
				DEFAULT   = 0x00,
				RAMP_UP_DOWN= 0x01,
				NO_EFFECT = 0x02
			} 
		}
		
		/// <summary>
		/// Pulsing or breathing: RGB in bytes 0 to 2 and a one-byte speed in byte 3, with no period
		/// field.
		/// </summary>
		public class EffectDataPulsingBreathing :
			EffectData
		{
			public EffectDataPulsingBreathing(CentppFeature0600.EffectData data)
			{
				this.set_data(data);
				this.effect_id = CentppFeature0600.EFFECT_ID.PULSING_BREATHING;
			}

			public EffectDataPulsingBreathing()
			{
				effect_id = CentppFeature0600.EFFECT_ID.PULSING_BREATHING;
			}
			
			public ValueType color
			{
				get
				{
					ValueType ret_val = Color.FromArgb(this.data[0], this.data[1],
					                               this.data[2]);
					GC.KeepAlive(this);
					return(ret_val);
				}
			}
			
			public int speed
			{
				get
				{
					int ret_val = this.data[3];
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					// Only the low 8 bits are kept in the default unchecked context, so 300 is
					// stored and read back as 44; every other (byte) setter below behaves the same
					// way.
					this.data[3] = (byte)value;
					GC.KeepAlive(this);
				}
			}
		}
		
		/// <summary>
		/// Cycling layout: period in bytes 5 and 6, intensity in byte 7; bytes 0 to 4 are left
		/// alone.
		/// </summary>
		public class EffectDataCycling :
			EffectData
		{
			public EffectDataCycling(EffectData data)
			{
				this.set_data(data);
				this.effect_id = CentppFeature0600.EFFECT_ID.CYCLING;
			}

			public EffectDataCycling()
			{
				effect_id = CentppFeature0600.EFFECT_ID.CYCLING;
			}
			
			public int period
			{
				get
				{
					// Big-endian 16-bit value: bytes 0x03,0xE8 read as 1000.
					int ret_val = (this.data[5] << 8) | this.data[6];
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					// Only 16 bits survive: 70000 (0x11170) stores 0x11,0x70 and reads back as
					// 4464.
					this.data[5] = (byte)((value >> 8) & 0x00FF);
					this.data[6] = (byte)(value & 0x00FF);
					GC.KeepAlive(this);
				}
			}
			
			/// <summary>
			/// Shares bytes 5 and 6 with period, so the two are two views of one field.
			/// </summary>
			public int speed
			{
				get
				{
					int ret_val = (int)(this.data[6]);
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					// Clearing the high byte makes period equal speed afterwards: speed 50 leaves
					// period reading 50.
					this.data[5] = 0;
					this.data[6] = (byte)(value & 0x00FF);
					GC.KeepAlive(this);
				}
			}
			
			public int intensity
			{
				get
				{
					int ret_val = (int)(this.data[7]);
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					this.data[7] = (byte)value;
					GC.KeepAlive(this);
				}
			}
		}
		
		/// <summary>
		/// Color wave: start and stop colors in bytes 0 to 5, animation in byte 7 and intensity in
		/// byte 8; the period's two bytes sit at 9 and 6.
		/// </summary>
		public class EffectDataColorWave :
			EffectData
		{
			/// <summary>
			/// Each value n has the direction bit 0x0010 &lt;&lt; n in
			/// EFFECT_CAPABILITIES_COLOR_WAVE: HORIZONTAL 1 gives 0x0020 and CENTER_IN 8 gives
			/// 0x1000.
			/// </summary>
			public enum ANIMATION : byte
			{
				DEFAULT   = 0x00,
				HORIZONTAL= 0x01,
				VERTICAL  = 0x02,
				CENTER_OUT= 0x03,
				INWARD    = 0x04,
				OUTWARD   = 0x05,
				REVERSE_HORIZONTAL= 0x06,
				REVERSE_VERTICAL= 0x07,
				CENTER_IN = 0x08
			}

			public EffectDataColorWave(EffectData data)
			{
				this.set_data(data);
				this.effect_id = CentppFeature0600.EFFECT_ID.COLOR_WAVE;
			}

			public EffectDataColorWave()
			{
				effect_id = CentppFeature0600.EFFECT_ID.COLOR_WAVE;
			}
			
			public ValueType start_color
			{
				get
				{
					ValueType ret_val = Color.FromArgb(this.data[0], this.data[1],
					                               this.data[2]);
					GC.KeepAlive(this);
					return(ret_val);
				}
			}
			
			public ValueType stop_color
			{
				get
				{
					ValueType ret_val = Color.FromArgb(this.data[3], this.data[4],
					                               this.data[5]);
					GC.KeepAlive(this);
					return(ret_val);
				}
			}
			
			public int period
			{
				get
				{
					// High byte comes from index 9 and low byte from index 6, so bytes 9=0x01 and
					// 6=0x2C read as 300.
					int ret_val = (this.data[9] << 8) | this.data[6];
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					this.data[9] = (byte)((value >> 8) & 0x00FF);
					this.data[6] = (byte)(value & 0x00FF);
					GC.KeepAlive(this);
				}
			}
			
			/// <summary>
			/// Reads only byte 6, the low byte of period.
			/// </summary>
			public int speed
			{
				get
				{
					int ret_val = (int)(this.data[6]);
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					// Clears the high period byte at index 9, so period then equals speed.
					this.data[9] = 0;
					this.data[6] = (byte)(value & 0x00FF);
					GC.KeepAlive(this);
				}
			}
			
			public int intensity
			{
				get
				{
					int ret_val = (int)(this.data[8]);
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					this.data[8] = (byte)value;
					GC.KeepAlive(this);
				}
			}
			
			/// <summary>
			/// Stored in byte 7, between the two period bytes.
			/// </summary>
			public CentppFeature0600.EffectDataColorWave.ANIMATION animation
			{
				get
				{
					CentppFeature0600.EffectDataColorWave.ANIMATION ret_val =
					                       (CentppFeature0600.EffectDataColorWave.ANIMATION)
					                       (this.data[7]);
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					this.data[7] = (byte)value;
					GC.KeepAlive(this);
				}
			}
			
		}
		
		/// <summary>
		/// Starlight: sky color in bytes 0 to 2 and star color in bytes 3 to 5; both are read-only
		/// properties, so writing them goes through the data buffer.
		/// </summary>
		public class EffectDataStarlight :
			EffectData
		{
			public EffectDataStarlight(EffectData data)
			{
				this.set_data(data);
				this.effect_id = CentppFeature0600.EFFECT_ID.STARLIGHT;
			}

			public EffectDataStarlight()
			{
				effect_id = CentppFeature0600.EFFECT_ID.STARLIGHT;
			}
			
			public ValueType sky_color
			{
				get
				{
					ValueType ret_val = Color.FromArgb(this.data[0], this.data[1],
					                               this.data[2]);
					GC.KeepAlive(this);
					return(ret_val);
				}
			}
			
			public ValueType star_Color
			{
				get
				{
					ValueType ret_val = Color.FromArgb(this.data[3], this.data[4],
					                               this.data[5]);
					GC.KeepAlive(this);
					return(ret_val);
				}
			}
		}

		/// <summary>
		/// Light on press: press color in bytes 0 to 2, release color in bytes 3 to 5 and a 16-bit
		/// delay in bytes 6 and 7.
		/// </summary>
		public class EffectDataLightOnPress :
			EffectData
		{
			public EffectDataLightOnPress(EffectData data)
			{
				this.set_data(data);
				this.effect_id = CentppFeature0600.EFFECT_ID.LIGHT_ON_PRESS;
			}

			public EffectDataLightOnPress()
			{
				effect_id = CentppFeature0600.EFFECT_ID.LIGHT_ON_PRESS;
			}
			
			public ValueType press_color
			{
				get
				{
					ValueType ret_val = Color.FromArgb(this.data[0], this.data[1],
					                               this.data[2]);
					GC.KeepAlive(this);
					return(ret_val);
				}
			}
			
			public ValueType release_Color
			{
				get
				{
					ValueType ret_val = Color.FromArgb(this.data[3], this.data[4],
					                               this.data[5]);
					GC.KeepAlive(this);
					return(ret_val);
				}
			}
			
			public int delay
			{
				get
				{
					// Same big-endian packing as period: bytes 0x01,0xF4 give a delay of 500.
					int ret_val = (this.data[6] << 8) | this.data[7];
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					this.data[6] = (byte)((value >> 8) & 0x00FF);
					this.data[7] = (byte)(value & 0x00FF);
					GC.KeepAlive(this);
				}
			}
		}
		
		/// <summary>
		/// Waveform breathing: RGB in bytes 0 to 2, period in bytes 3 and 4, waveform in byte 5 and
		/// intensity in byte 6.
		/// </summary>
		public class EffectDataPulsingBreathingWaveform :
			EffectData
		{
			/// <summary>
			/// Each value n has the waveform bit 0x0004 &lt;&lt; n in
			/// EFFECT_CAPABILITIES_PULSING_BREATHING_WAVEFORM: SINE 1 gives 0x0008 and EXPONENTIAL
			/// 6 gives 0x0100.
			/// </summary>
			public enum ANIMATION : byte
			{
				DEFAULT   = 0x00,
				SINE      = 0x01,
				SQUARE    = 0x02,
				TRIANGLE  = 0x03,
				SAW_TOOTH = 0x04,
				SHARK_FIN = 0x05,
				EXPONENTIAL= 0x06
			}

			public EffectDataPulsingBreathingWaveform(EffectData data)
			{
				this.set_data(data);
				this.effect_id = CentppFeature0600.EFFECT_ID.PULSING_BREATHING_WAVEFORM;
			}

			public EffectDataPulsingBreathingWaveform()
			{
				effect_id = CentppFeature0600.EFFECT_ID.PULSING_BREATHING_WAVEFORM;
			}
			
			public ValueType color
			{
				get
				{
					ValueType ret_val = Color.FromArgb(this.data[0], this.data[1],
					                               this.data[2]);
					GC.KeepAlive(this);
					return(ret_val);
				}
			}
			
			public int period
			{
				get
				{
					// Here period takes bytes 3 and 4, not the 5 and 6 or 6 and 7 used by other
					// layouts.
					int ret_val = (this.data[3] << 8) | this.data[4];
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					this.data[3] = (byte)((value >> 8) & 0x00FF);
					this.data[4] = (byte)(value & 0x00FF);
					GC.KeepAlive(this);
				}
			}
			
			/// <summary>
			/// Low byte of period; the setter clears byte 3, so speed 20 makes period read 20.
			/// </summary>
			public int speed
			{
				get
				{
					int ret_val = (int)(this.data[4]);
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					this.data[3] = 0;
					this.data[4] = (byte)(value & 0x00FF);
					GC.KeepAlive(this);
				}
			}
			

			public CentppFeature0600.EffectDataPulsingBreathingWaveform.ANIMATION animation
			{
				get
				{
					CentppFeature0600.EffectDataPulsingBreathingWaveform.ANIMATION ret_val
					                       = (CentppFeature0600.EffectDataPulsingBreathingWaveform.ANIMATION)
					                       (this.data[5]);
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					this.data[5] = (byte)value;
					GC.KeepAlive(this);
				}
			}

			public int intensity
			{
				get
				{
					int ret_val = (int)(this.data[6]);
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					this.data[6] = (byte)value;
					GC.KeepAlive(this);
				}
			}
		}
		
		/// <summary>
		/// Uses the whole 10-byte buffer: foreground RGB 0 to 2, overlap 3, period 4 and 5,
		/// background RGB 6 to 8 and brightness 9.
		/// </summary>
		public class EffectDataKITT :
			EffectData
		{
			public EffectDataKITT(EffectData data)
			{
				this.set_data(data);
				this.effect_id = CentppFeature0600.EFFECT_ID.KITT;
			}

			public EffectDataKITT()
			{
				effect_id = CentppFeature0600.EFFECT_ID.KITT;
			}
			
			public ValueType foreground_color
			{
				get
				{
					ValueType ret_val = Color.FromArgb(this.data[0], this.data[1],
					                               this.data[2]);
					GC.KeepAlive(this);
					return(ret_val);
				}
			}
			
			public int led_overlap_percent
			{
				get
				{
					// Plain byte, so the range is 0 to 255 and nothing limits it to 100.
					int ret_val = (int)(this.data[3]);
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					this.data[3] = (byte)value;
					GC.KeepAlive(this);
				}
			}
			
			public int period
			{
				get
				{
					int ret_val = (this.data[4] << 8) | this.data[5];
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					this.data[4] = (byte)((value >> 8) & 0x00FF);
					this.data[5] = (byte)(value & 0x00FF);
					GC.KeepAlive(this);
				}
			}
			
			public ValueType background_color
			{
				get
				{
					ValueType ret_val = Color.FromArgb(this.data[6], this.data[7],
					                               this.data[8]);
					GC.KeepAlive(this);
					return(ret_val);
				}
			}
			
			public int brightness
			{
				get
				{
					int ret_val = (int)(this.data[9]);
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					this.data[9] = (byte)value;
					GC.KeepAlive(this);
				}
			}
		}
		
		/// <summary>
		/// Only period (bytes 6 and 7) and brightness (byte 8) are exposed; bytes 0 to 5 keep
		/// whatever was copied in.
		/// </summary>
		public class EffectDataColorDecomposition :
			EffectData
		{
			public EffectDataColorDecomposition(EffectData data)
			{
				this.set_data(data);
				this.effect_id = CentppFeature0600.EFFECT_ID.COLOR_DECOMPOSITION;
			}

			public EffectDataColorDecomposition()
			{
				effect_id = CentppFeature0600.EFFECT_ID.COLOR_DECOMPOSITION;
			}
			
			public int period
			{
				get
				{
					int ret_val = (this.data[6] << 8) | this.data[7];
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					this.data[6] = (byte)((value >> 8) & 0x00FF);
					this.data[7] = (byte)(value & 0x00FF);
					GC.KeepAlive(this);
				}
			}
			
			public int brightness
			{
				get
				{
					int ret_val = (int)(this.data[8]);
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					this.data[8] = (byte)value;
					GC.KeepAlive(this);
				}
			}
		}
		
		/// <summary>
		/// Shares its layout with the cycling effect: period in bytes 5 and 6, intensity in byte 7.
		/// </summary>
		public class EffectDataSnipePulseCyanPink :
			EffectData
		{
			public EffectDataSnipePulseCyanPink(EffectData data)
			{
				this.set_data(data);
				this.effect_id = CentppFeature0600.EFFECT_ID.SNIPE_PULSE_CYAN_PINK;
			}

			public EffectDataSnipePulseCyanPink()
			{
				effect_id = CentppFeature0600.EFFECT_ID.SNIPE_PULSE_CYAN_PINK;
			}

			public int period
			{
				get
				{
					int ret_val = (this.data[5] << 8) | this.data[6];
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					this.data[5] = (byte)((value >> 8) & 0x00FF);
					this.data[6] = (byte)(value & 0x00FF);
					GC.KeepAlive(this);
				}
			}
			
			public int intensity
			{
				get
				{
					int ret_val = (int)(this.data[7]);
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					this.data[7] = (byte)value;
					GC.KeepAlive(this);
				}
			}
		}
		
		/// <summary>
		/// Same layout as EffectDataSnipePulseCyanPink: period in bytes 5 and 6, intensity in byte
		/// 7.
		/// </summary>
		public class EffectDataNeuralWaveCyanPink :
			EffectData
		{
			public EffectDataNeuralWaveCyanPink(EffectData data)
			{
				this.set_data(data);
				this.effect_id = CentppFeature0600.EFFECT_ID.NEURAL_WAVE_CYAN_PINK;
			}

			public EffectDataNeuralWaveCyanPink()
			{
				effect_id = CentppFeature0600.EFFECT_ID.NEURAL_WAVE_CYAN_PINK;
			}
			
			public int period
			{
				get
				{
					int ret_val = (this.data[5] << 8) | this.data[6];
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					this.data[5] = (byte)((value >> 8) & 0x00FF);
					this.data[6] = (byte)(value & 0x00FF);
					GC.KeepAlive(this);
				}
			}
			
			public int intensity
			{
				get
				{
					int ret_val = (int)(this.data[7]);
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					this.data[7] = (byte)value;
					GC.KeepAlive(this);
				}
			}
		}
		
		/// <summary>
		/// Background color 0 to 2, foreground color 3 to 5, period 6 and 7, intensity 8; the
		/// neural wave class below uses the identical layout.
		/// </summary>
		public class EffectDataSnipePulseConfigurable :
			EffectData
		{
			public EffectDataSnipePulseConfigurable(EffectData data)
			{
				this.set_data(data);
				this.effect_id = CentppFeature0600.EFFECT_ID.SNIPE_PULSE_CONFIGURABLE;
			}

			public EffectDataSnipePulseConfigurable()
			{
				effect_id = CentppFeature0600.EFFECT_ID.SNIPE_PULSE_CONFIGURABLE;
			}
			
			public ValueType background_color
			{
				get
				{
					ValueType ret_val = Color.FromArgb(this.data[0], this.data[1],
					                               this.data[2]);
					GC.KeepAlive(this);
					return(ret_val);
				}
			}
			
			public ValueType foreground_color
			{
				get
				{
					ValueType ret_val = Color.FromArgb(this.data[3], this.data[4],
					                               this.data[5]);
					GC.KeepAlive(this);
					return(ret_val);
				}
			}
			
			public int period
			{
				get
				{
					int ret_val = (this.data[6] << 8) | this.data[7];
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					this.data[6] = (byte)((value >> 8) & 0x00FF);
					this.data[7] = (byte)(value & 0x00FF);
					GC.KeepAlive(this);
				}
			}
			
			public int intensity
			{
				get
				{
					int ret_val = (int)(this.data[8]);
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					this.data[8] = (byte)value;
					GC.KeepAlive(this);
				}
			}
		}
		
		/// <summary>
		/// Same byte layout as EffectDataSnipePulseConfigurable and differs only in the id it sets.
		/// </summary>
		public class EffectDataNeuralWaveConfigurable :
			EffectData
		{
			public EffectDataNeuralWaveConfigurable(EffectData data)
			{
				this.set_data(data);
				this.effect_id = CentppFeature0600.EFFECT_ID.NEURAL_WAVE_CONFIGURABLE;
			}

			public EffectDataNeuralWaveConfigurable()
			{
				effect_id = CentppFeature0600.EFFECT_ID.NEURAL_WAVE_CONFIGURABLE;
			}
			
			public ValueType background_color
			{
				get
				{
					ValueType ret_val = Color.FromArgb(this.data[0], this.data[1],
					                               this.data[2]);
					GC.KeepAlive(this);
					return(ret_val);
				}
			}
			
			public ValueType foreground_color
			{
				get
				{
					ValueType ret_val = Color.FromArgb(this.data[3], this.data[4],
					                               this.data[5]);
					GC.KeepAlive(this);
					return(ret_val);
				}
			}

			public int period
			{
				get
				{
					int ret_val = (this.data[6] << 8) | this.data[7];
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					this.data[6] = (byte)((value >> 8) & 0x00FF);
					this.data[7] = (byte)(value & 0x00FF);
					GC.KeepAlive(this);
				}
			}
			
			public int intensity
			{
				get
				{
					int ret_val = (int)(this.data[8]);
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					this.data[8] = (byte)value;
					GC.KeepAlive(this);
				}
			}
		}
		
		/// <summary>
		/// Hue, saturation and value each take one byte at offsets 0, 1 and 2 in place of RGB, so
		/// each ranges 0 to 255; period is in bytes 6 and 7.
		/// </summary>
		public class EffectDataHSVPulsingBreathing :
			EffectData
		{
			public EffectDataHSVPulsingBreathing(EffectData data)
			{
				this.set_data(data);
				this.effect_id = CentppFeature0600.EFFECT_ID.HSV_PULSING_BREATHING;
			}

			public EffectDataHSVPulsingBreathing()
			{
				effect_id = CentppFeature0600.EFFECT_ID.HSV_PULSING_BREATHING;
			}
			
			public int hue
			{
				get
				{
					int ret_val = (int)(this.data[0]);
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					this.data[0] = (byte)value;
					GC.KeepAlive(this);
				}
			}
			
			public int saturation
			{
				get
				{
					int ret_val = (int)(this.data[1]);
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					this.data[1] = (byte)value;
					GC.KeepAlive(this);
				}
			}
			
			public int value
			{
				get
				{
					int ret_val = (int)(this.data[2]);
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					this.data[2] = (byte)value;
					GC.KeepAlive(this);
				}
			}

			public int period
			{
				get
				{
					int ret_val = (this.data[6] << 8) | this.data[7];
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					this.data[6] = (byte)((value >> 8) & 0x00FF);
					this.data[7] = (byte)(value & 0x00FF);
					GC.KeepAlive(this);
				}
			}
		}
		
		/// <summary>
		/// Exposes saturation at byte 1 only; bytes 0 and 2 are not mapped, and period and
		/// intensity follow the common 6, 7 and 8 offsets.
		/// </summary>
		public class EffectDataColorCycleConfigurable :
			EffectData
		{
			public EffectDataColorCycleConfigurable(EffectData data)
			{
				this.set_data(data);
				this.effect_id = CentppFeature0600.EFFECT_ID.COLOR_CYCLING_CONFIGURABLE;
			}

			public EffectDataColorCycleConfigurable()
			{
				effect_id = CentppFeature0600.EFFECT_ID.COLOR_CYCLING_CONFIGURABLE;
			}
			
			public int saturation
			{
				get
				{
					int ret_val = (int)(this.data[1]);
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					this.data[1] = (byte)value;
					GC.KeepAlive(this);
				}
			}
			
			public int period
			{
				get
				{
					int ret_val = (this.data[6] << 8) | this.data[7];
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					this.data[6] = (byte)((value >> 8) & 0x00FF);
					this.data[7] = (byte)(value & 0x00FF);
					GC.KeepAlive(this);
				}
			}
			
			public int intensity
			{
				get
				{
					int ret_val = (int)(this.data[8]);
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					this.data[8] = (byte)value;
					GC.KeepAlive(this);
				}
			}
		}
		
		/// <summary>
		/// Saturation at byte 1, period at 6 and 7, intensity at 8 and animation at 9, which is the
		/// last byte of the buffer.
		/// </summary>
		public class EffectDataColorWaveConfigurable :
			EffectData
		{
			public enum ANIMATION : byte
			{
				DEFAULT   = 0x00,
				HORIZONTAL= 0x01,
				VERTICAL  = 0x02,
				CENTER_OUT= 0x03,
				INWARD    = 0x04,
				OUTWARD   = 0x05,
				REVERSE_HORIZONTAL= 0x06,
				REVERSE_VERTICAL = 0x07,
				CENTER_IN = 0x08
			}
			
			public EffectDataColorWaveConfigurable(EffectData data)
			{
				this.set_data(data);
				this.effect_id = CentppFeature0600.EFFECT_ID.COLOR_WAVE_CONFIGURABLE;
			}

			public EffectDataColorWaveConfigurable()
			{
				effect_id = CentppFeature0600.EFFECT_ID.COLOR_WAVE_CONFIGURABLE;
			}
			
			public int saturation
			{
				get
				{
					int ret_val = (int)(this.data[1]);
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					this.data[1] = (byte)value;
					GC.KeepAlive(this);
				}
			}
			
			public int period
			{
				get
				{
					int ret_val = (this.data[6] << 8) | this.data[7];
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					this.data[6] = (byte)((value >> 8) & 0x00FF);
					this.data[7] = (byte)(value & 0x00FF);
					GC.KeepAlive(this);
				}
			}
			
			public int intensity
			{
				get
				{
					int ret_val = (int)(this.data[8]);
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					this.data[8] = (byte)value;
					GC.KeepAlive(this);
				}
			}
			
			public CentppFeature0600.EffectDataColorWaveConfigurable.ANIMATION animation
			{
				get
				{
					CentppFeature0600.EffectDataColorWaveConfigurable.ANIMATION ret_val
					                       = (CentppFeature0600.EffectDataColorWaveConfigurable.ANIMATION)
					                       (this.data[9]);
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					this.data[9] = (byte)value;
					GC.KeepAlive(this);
				}
			}
		}
		
		/// <summary>
		/// Ripple: color 0 to 2, saturation 3, a flag byte 4 and period 6 and 7; byte 5 is not
		/// mapped.
		/// </summary>
		public class EffectDataRippleConfigurable :
			EffectData
		{
			public EffectDataRippleConfigurable(EffectData data)
			{
				this.set_data(data);
				this.effect_id = CentppFeature0600.EFFECT_ID.RIPPLE_CONFIGURABLE;
			}

			public EffectDataRippleConfigurable()
			{
				effect_id = CentppFeature0600.EFFECT_ID.RIPPLE_CONFIGURABLE;
			}
			
			public ValueType color
			{
				get
				{
					ValueType ret_val = Color.FromArgb(this.data[0], this.data[1],
					                               this.data[2]);
					GC.KeepAlive(this);
					return(ret_val);
				}
			}
			
			public int ripple_saturation
			{
				get
				{
					int ret_val = (int)(this.data[3]);
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					this.data[3] = (byte)value;
					GC.KeepAlive(this);
				}
			}
			
			public bool skip_statup_animation
			{
				get
				{
					// Only the exact value 1 reads as true, so a stored 2 reads as false.
					bool ret_val = (1 == (int)(this.data[4]));
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					// Writes 1 or 0, which keeps the byte readable by the getter.
					this.data[4] = (byte)((value) ? 1 : 0);
					GC.KeepAlive(this);
				}
			}
			
			public int period
			{
				get
				{
					int ret_val = (this.data[6] << 8) | this.data[7];
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					this.data[6] = (byte)((value >> 8) & 0x00FF);
					this.data[7] = (byte)(value & 0x00FF);
					GC.KeepAlive(this);
				}
			}
		}
		
		/// <summary>
		/// Two colors in bytes 0 to 5, period in 6 and 7 and intensity in 8; EffectDataSmoothWave
		/// has the same layout.
		/// </summary>
		public class EffectDataSmoothStarBreathing :
			EffectData
		{
			public EffectDataSmoothStarBreathing(EffectData data)
			{
				this.set_data(data);
				this.effect_id = CentppFeature0600.EFFECT_ID.SMOOTH_STAR_BREATHING;
			}

			public EffectDataSmoothStarBreathing()
			{
				effect_id = CentppFeature0600.EFFECT_ID.SMOOTH_STAR_BREATHING;
			}
			
			public ValueType first_choice_color
			{
				get
				{
					ValueType ret_val = Color.FromArgb(this.data[0], this.data[1],
					                               this.data[2]);
					GC.KeepAlive(this);
					return(ret_val);
				}
			}
			
			public ValueType second_choice_color
			{
				get
				{
					ValueType ret_val = Color.FromArgb(this.data[3], this.data[4],
					                               this.data[5]);
					GC.KeepAlive(this);
					return(ret_val);
				}
			}
			
			public int period
			{
				get
				{
					int ret_val = (this.data[6] << 8) | this.data[7];
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					this.data[6] = (byte)((value >> 8) & 0x00FF);
					this.data[7] = (byte)(value & 0x00FF);
					GC.KeepAlive(this);
				}
			}
			
			public int intensity
			{
				get
				{
					int ret_val = (int)(this.data[8]);
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					this.data[8] = (byte)value;
					GC.KeepAlive(this);
				}
			}
		}

		/// <summary>
		/// Same layout as EffectDataSmoothStarBreathing under a different id.
		/// </summary>
		public class EffectDataSmoothWave :
			EffectData
		{
			public EffectDataSmoothWave(EffectData data)
			{
				this.set_data(data);
				this.effect_id = CentppFeature0600.EFFECT_ID.SMOOTH_WAVE;
			}

			public EffectDataSmoothWave()
			{
				effect_id = CentppFeature0600.EFFECT_ID.SMOOTH_WAVE;
			}
			
			public ValueType first_choice_color
			{
				get
				{
					ValueType ret_val = Color.FromArgb(this.data[0], this.data[1],
					                               this.data[2]);
					GC.KeepAlive(this);
					return(ret_val);
				}
			}
			
			public ValueType second_choice_color
			{
				get
				{
					ValueType ret_val = Color.FromArgb(this.data[3], this.data[4],
					                               this.data[5]);
					GC.KeepAlive(this);
					return(ret_val);
				}
			}
			
			public int period
			{
				get
				{
					int ret_val = (this.data[6] << 8) | this.data[7];
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					this.data[6] = (byte)((value >> 8) & 0x00FF);
					this.data[7] = (byte)(value & 0x00FF);
					GC.KeepAlive(this);
				}
			}
			
			public int intensity
			{
				get
				{
					int ret_val = (int)(this.data[8]);
					GC.KeepAlive(this);
					return(ret_val);
				}
				set
				{
					this.data[8] = (byte)value;
					GC.KeepAlive(this);
				}
			}
		}
		
		/// <summary>
		/// Request for one non-volatile capability; the defaults form a GET of BOOTUP_EFFECT with
		/// NO_CHANGE and a zero timeout.
		/// </summary>
		public class NVConfig
		{
			public NVConfig()
			{
				// manually set default values
				this.access_mode = CentppFeature0600.ACCESS_MODE.GET;
				this.capability = CentppFeature0600.NV_CAPABILITIES.BOOTUP_EFFECT;
				this.capability_state = CentppFeature0600.NV_CAPABILITY_STATE.NO_CHANGE;
				this.timeout_s = 0;
			}
				
			public CentppFeature0600.ACCESS_MODE      access_mode;
			public CentppFeature0600.NV_CAPABILITIES  capability;
			public CentppFeature0600.NV_CAPABILITY_STATE
			                                          capability_state;
			/// <summary>
			/// Going by the name, in seconds; it is an int with no range check here.
			/// </summary>
			public int                                timeout_s;
			public ByteBuffer  res_block_1;
		}
		
		/// <summary>
		/// Calibration record for one cluster; led_bin_index selects which group of fields the
		/// record concerns.
		/// </summary>
		public class LedBinInfo
		{
			// manually set default values
			public LedBinInfo()
			{
				// manually set default values
				this.rgb_cluster_index = 0;
				this.led_bin_index = ((CentppFeature0600.LED_BIN_INDEX.BIN_VALUE_BRIGHTNESS));
				this.combination1 = 0;
				this.combination2 = 0;
				this.combination3 = 0;
				this.combination4 = 0;
				this.combination5 = 0;
				this.bin_code_1 = 0;
				this.bin_code_2 = 0;
				this.cali_factor_r = 0;
				this.cali_factor_g = 0;
				this.cali_factor_b = 0;
				this.r_intensity = 0;
				this.g_intensity = 0;
				this.b_intensity = 0;
				this.r_cx = 0;
				this.g_cx = 0;
				this.b_cx = 0;
				this.w_cx = 0;
				this.r_cy = 0;
				this.g_cy = 0;
				this.b_cy = 0;
				this.w_cy = 0;
			}
			
			public int                                rgb_cluster_index;

			public CentppFeature0600.LED_BIN_INDEX    led_bin_index;
			/// <summary>
			/// Not set by the constructor, so it holds the enum default 0, which is GET.
			/// </summary>
			public CentppFeature0600.ACCESS_MODE      access_mode;

			public int                                combination1;
			public int                                combination2;
			public int                                combination3;
			public int                                combination4;
			public int                                combination5;
			public int                                bin_code_1;
			public int                                bin_code_2;

			public int                                cali_factor_r;
			public int                                cali_factor_g;
			public int                                cali_factor_b;

			public int                                r_intensity;
			public int                                g_intensity;
			public int                                b_intensity;
			
			public int                                r_cx;
			public int                                g_cx;
			public int                                b_cx;
			public int                                w_cx;
			
			public int                                r_cy;
			public int                                g_cy;
			public int                                b_cy;
			public int                                w_cy;
		}

		/// <summary>
		/// Software-control request; both flag bytes start at 0 and access_mode defaults to GET.
		/// </summary>
		public class SWControlConfig
		{
			public SWControlConfig()
			{
				this.sw_control_flags = 0;
				this.event_notification_flags = 0;
			}
			
			/// <summary>
			/// Single bits combined with OR into sw_control_flags.
			/// </summary>
			public enum SW_CONTROL_FLAGS : byte
			{
				ENABLE_SW_CONTROL_OF_ALL_RGB_CLUSTERS = 0x01,
				ENABLE_SW_CONTROL_OF_POWER_MODES  = 0x02
			}
			
			/// <summary>
			/// Single bits combined with OR into event_notification_flags; for example 0x03 enables
			/// the sync and user-activity notifications.
			/// </summary>
			public enum EVENT_NOTIFICATION_FLAGS : byte
			{
				ENABLE_EFFECTS_SYNC_NOTIF         = 0x01,
				ENABLE_USER_ACTIVITY_NOTIF        = 0x02,
				ENABLE_NO_USER_ACTIVITY_TIMEOUT_NOTIF= 0x04
			}
			
			public CentppFeature0600.ACCESS_MODE      access_mode;
			public byte                               sw_control_flags;
			public byte                               event_notification_flags;
			public ByteBuffer  res_block_1;
		}
		
		/// <summary>
		/// Power-mode settings; access_mode is not set by the constructor and defaults to GET.
		/// </summary>
		public class RGBPowerModeConfig
		{
			public RGBPowerModeConfig()
			{
				// manually set default values
				this.rgb_power_mode_flags = 0;
				this.rgb_no_act_timeout_to_p_save = 0;
				this.rgb_no_act_timeout_to_off = 0;
			}
			
			public CentppFeature0600.ACCESS_MODE      access_mode;
			public int                                rgb_power_mode_flags;
			public int                                rgb_no_act_timeout_to_p_save;
			public int                                rgb_no_act_timeout_to_off;
			public ByteBuffer  res_block_1;
		}
		
		/// <summary>
		/// Has no constructor; the field initializer makes power_mode FULL_RGB, because
		/// RGB_POWER_MODE has no member for 0.
		/// </summary>
		public class RGBPowerMode
		{
			public enum RGB_POWER_MODE : byte
			{
				FULL_RGB  = 0x01,
				POWER_SAVE= 0x02,
				POWER_OFF = 0x03
			}

			public CentppFeature0600.RGBPowerMode.RGB_POWER_MODE
			                                          power_mode =
			                          CentppFeature0600.RGBPowerMode.RGB_POWER_MODE.FULL_RGB;
			public CentppFeature0600.ACCESS_MODE      access_mode;
			public ByteBuffer  res_block_1;
		}
		
		/// <summary>
		/// Managed copy of one effect-sync notification, filled in by the constructor's callback.
		/// </summary>
		public class EffectSyncEvent
		{
			public EffectSyncEvent()
			{
				this.rgb_cluster_index = 0;
				this.effect_counter = 0;
			}
			
			public int rgb_cluster_index;
			public int effect_counter;
		}
		
		public class UserActivityEvent
		{
			public UserActivityEvent()
			{
				// The default is the timeout value 0, so an object built without data reads as a
				// timeout rather than as activity.
				this.activity_type = CentppFeature0600.UserActivityEvent.ACTIVITY_TYPE.NO_ACTIVITY_TIMEOUT_REACHED;
			}
			
			public enum ACTIVITY_TYPE : byte
			{
				NO_ACTIVITY_TIMEOUT_REACHED       = 0x00,
				USER_ACTIVITY_DETECTED            = 0x01
			}

			public CentppFeature0600.UserActivityEvent.ACTIVITY_TYPE activity_type;
		}
		
		/// <summary>
		/// Value 0x02 is not named; access_mode fields left unset default to GET.
		/// </summary>
		public enum ACCESS_MODE : byte
		{
			GET               = 0x00,
			SET               = 0x01,
			GET_LIGHTING_CTRL_FLAG = 0x03,
			SET_LIGHTING_CTRL_FLAG = 0x04
			}
			
		/// <summary>
		/// Bit masks for effect_capabilities; NOT_SUPPORTED is 0, so test it by comparing the whole
		/// mask to 0, because ANDing with 0 always gives 0.
		/// </summary>
		public enum EFFECT_CAPABILITIES_COLOR_CYCLING : ushort
		{
			COLOR_CYCLING_NOT_SUPPORTED       = 0x0000,
			COLOR_CYCLING_SUPPORTED           = 0x0001,
			COLOR_CYCLING_SPEED               = 0x0002,
			COLOR_CYCLING_INTENSITY           = 0x0004,
			COLOR_CYCLING_SYNC_EFFECT_CAPABLE = 0x4000,
			COLOR_CYCLING_PERIOD              = 0x8000
		}
		
		/// <summary>
		/// Bit 0 marks support, bits 1 to 12 mark settable parameters and directions, and 0x4000
		/// and 0x8000 mark sync and period.
		/// </summary>
		public enum EFFECT_CAPABILITIES_COLOR_WAVE : ushort
		{
			COLOR_WAVE_NOT_SUPPORTED          = 0x0000,
			COLOR_WAVE_SUPPORTED              = 0x0001,
			COLOR_WAVE_START_COLOR            = 0x0002,
			COLOR_WAVE_STOP_COLOR             = 0x0004,
			COLOR_WAVE_SPEED                  = 0x0008,
			COLOR_WAVE_INTENSITY              = 0x0010,
			COLOR_WAVE_HORIZONTAL_DIRECTION   = 0x0020,
			COLOR_WAVE_VERTICAL_DIRECTION     = 0x0040,
			COLOR_WAVE_CENTER_OUT_DIRECTION   = 0x0080,
			COLOR_WAVE_INWARD_DIRECTION       = 0x0100,
			COLOR_WAVE_OUTWARD_DIRECTION      = 0x0200,
			COLOR_WAVE_REVERSE_HORIZONTAL_DIRECTION= 0x0400,
			COLOR_WAVE_REVERSE_VERTICAL_DIRECTION= 0x0800,
			COLOR_WAVE_CENTER_IN_DIRECTION    = 0x1000,
			COLOR_WAVE_SYNC_EFFECT_CAPABLE    = 0x4000,
			COLOR_WAVE_PERIOD                 = 0x8000
		}
		
		/// <summary>
		/// SEVERAL_SLOTS and the start or stop flags describe what OnboardEffectInfo slots allow.
		/// </summary>
		public enum EFFECT_CAPABILITIES_CUSTOM_ONBOARD_STORED : ushort
		{
			CUSTOM_ONBOARD_STORED_NOT_SUPPORTED=0x0000,
			CUSTOM_ONBOARD_STORED_SUPPORTED   = 0x0001,
			CUSTOM_ONBOARD_STORED_SEVERAL_SLOTS= 0x0002,
			CUSTOM_ONBOARD_STORED_INTENSITY   = 0x0004,
			CUSTOM_ONBOARD_STORED_LOCATION_IN_SLOT= 0x0008,
			CUSTOM_ONBOARD_STORED_FRAME_PERIOD= 0x0010,
			CUSTOM_ONBOARD_STORED_EFFECT_CAN_BE_STARTED_AT_ANY_FRAME= 0x0020,
			CUSTOM_ONBOARD_STORED_EFFECT_CAN_BE_STOPPED_AT_ANY_FRAME= 0x0040,
			CUSTOM_ONBOARD_STORED_EFFECT_SYNC_CAPABLE= 0x4000
		}

		/// <summary>
		/// Byte-sized, unlike the other capability sets, but still read from the int
		/// effect_capabilities.
		/// </summary>
		public enum EFFECT_CAPABILITIES_FIXED_COLOR : byte
		{
			FIXED_COLOR_NOT_SUPPORTED         = 0x00,
			FIXED_COLOR_SUPPORTED             = 0x01,
			FIXED_COLOR_RAMP_UP_DOWN          = 0x02,
			FIXED_COLOR_NO_EFFECT             = 0x04
		}
		
		public enum EFFECT_CAPABILITIES_PULSING_BREATHING_WAVEFORM : ushort
		{
			PULSING_BREATHING_WAVEFORM_NOT_SUPPORTED=0x0000,
			PULSING_BREATHING_WAVEFORM_SUPPORTED=0x0001,
			PULSING_BREATHING_WAVEFORM_SPEED  = 0x0002,
			PULSING_BREATHING_WAVEFORM_INTENSITY= 0x0004,
			PULSING_BREATHING_WAVEFORM_SINE_WAVEFORM= 0x0008,
			PULSING_BREATHING_WAVEFORM_SQUARE_WAVEFORM= 0x0010,
			PULSING_BREATHING_WAVEFORM_TRIANGLE_WAVEFORM= 0x0020,
			PULSING_BREATHING_WAVEFORM_SAW_TOOTH_WAVEFORM= 0x0040,
			PULSING_BREATHING_WAVEFORM_SHARK_FIN_WAVEFORM= 0x0080,
			PULSING_BREATHING_WAVEFORM_EXPONENTIAL   = 0x0100,
			PULSING_BREATHING_WAVEFORM_SYNC_EFFECT_CAPABLE= 0x4000,
			PULSING_BREATHING_WAVEFORM_PERIOD    = 0x8000
		}

		/// <summary>
		/// Here sync and period use 0x0008 and 0x0010 instead of the 0x4000 and 0x8000 used by
		/// cycling and color wave.
		/// </summary>
		public enum EFFECT_CAPABILITIES_SMOOTH_STAR_BREATHING : ushort
		{
			SMOOTH_STAR_BREATHING_NOT_SUPPORTED = 0x0000,
			SMOOTH_STAR_BREATHING_SUPPORTED   = 0x0001,
			SMOOTH_STAR_BREATHING_SPEED       = 0x0002,
			SMOOTH_STAR_BREATHING_INTENSITY   = 0x0004,
			SMOOTH_STAR_BREATHING_EFFECT_SYNC_CAPABLE=0x0008,
			SMOOTH_STAR_BREATHING_PERIOD      = 0x0010
		}
		
		public enum EFFECT_CAPABILITIES_SMOOTH_WAVE : ushort
		{
			SMOOTH_WAVE_NOT_SUPPORTED         = 0x0000,
			SMOOTH_WAVE_SUPPORTED             = 0x0001,
			SMOOTH_WAVE_INTENSITY             = 0x0004,
			SMOOTH_WAVE_SYNC_CAPABLE          = 0x0008,
			SMOOTH_WAVE_PERIOD                = 0x0010
		}

		/// <summary>
		/// Ids 0x07, 0x08, 0x09, 0x0B, 0x0C and 0x13 have no EffectData subclass here, so their
		/// parameters are reached only through the base class buffer.
		/// </summary>
		public enum EFFECT_ID : byte
		{
			EFFECT_ID_DISABLED                = 0x00,
			FIXED                             = 0x01,
			PULSING_BREATHING                 = 0x02,
			CYCLING                           = 0x03,
			COLOR_WAVE                        = 0x04,
			STARLIGHT                         = 0x05,
			LIGHT_ON_PRESS                    = 0x06,
			AUDIO_VISUALIZER                  = 0x07,
			BOOT_UP                           = 0x08,
			DEMO_MODE                         = 0x09,
			PULSING_BREATHING_WAVEFORM        = 0x0A,
			RIPPLE                            = 0x0B,
			CUSTOM_ONBOARD_STORED             = 0x0C,
			KITT                              = 0x0D,
			COLOR_DECOMPOSITION               = 0x0E,
			SNIPE_PULSE_CYAN_PINK             = 0x0F,
			NEURAL_WAVE_CYAN_PINK             = 0x10,
			SNIPE_PULSE_CONFIGURABLE          = 0x11,
			NEURAL_WAVE_CONFIGURABLE          = 0x12,
			HOST_STREAMING                    = 0x13,
			HSV_PULSING_BREATHING             = 0x14,
			COLOR_CYCLING_CONFIGURABLE        = 0x15,
			COLOR_WAVE_CONFIGURABLE           = 0x16,
			RIPPLE_CONFIGURABLE               = 0x17,
			SMOOTH_STAR_BREATHING             = 0x18,
			SMOOTH_WAVE                       = 0x19
		}
		
		/// <summary>
		/// Signature of the native callback for sync notifications; the pointers are only read
		/// during the call.
		/// </summary>
		private unsafe delegate void EffectSyncEventHandler(device* sender, NativeStandard.EffectSyncNotification* notification);

		public enum LED_BIN_INDEX : byte
		{
			BIN_VALUE_BRIGHTNESS              = 0x00,
			BIN_VALUE_COLOR                   = 0x01,
			CALIBRATION_FACTORS               = 0x02,
			BRIGHTNESS                        = 0x03,
			COLORIMETRIC_X                    = 0x04,
			COLORIMETRIC_Y                    = 0x05
		}
		
		/// <summary>
		/// Single bits, apart from NV_INVALID, where 0xFFFF sets every bit.
		/// </summary>
		public enum NV_CAPABILITIES : ushort
		{
			NV_INVALID                        = 0xFFFF,
			BOOTUP_EFFECT                     = 0x0001,
			DEMO                              = 0x0002,
			USER_DEMO_MODE                    = 0x0004,
			EVENTS_DISPLAY                    = 0x0008,
			ACTIVE_DIMMING                    = 0x0010,
			RAMP_DOWN_TO_OFF                  = 0x0020,
			SHUTDOWN_EFFECT                   = 0x0040
		}

		/// <summary>
		/// Not a bit set: NO_CHANGE is 0 and the other states are distinct codes.
		/// </summary>
		public enum NV_CAPABILITY_STATE : byte
		{
			NO_CHANGE                         = 0x00,
			ENABLED                           = 0x01,
			DISABLED                          = 0x02,
			ENABLED_FOR_TIMEOUT               = 0x04
		}

		public enum PERSISTENCE : byte
		{
			VOLATILE                          = 0x01,
			NON_VOLATILE                      = 0x02
		}

		public enum POWER_MODE : byte
		{
			FULL_POWER_MODE                   = 0x00,
			POWER_SAVE_MODE                   = 0x01
		}

		public enum SLOT_INFO_TYPE : byte
		{
			SLOT_STATE                        = 0x00,
			DEFAULTS                          = 0x01,
			UUID_0_10                         = 0x02,
			UUID_11_16                        = 0x03,
			EFCTNAME_0_10                     = 0x04,
			EFCTNAME_11_21                    = 0x05,
			EFCTNAME_21_31                    = 0x06
		}
		
		public enum TYPE_OF_INFO : byte
		{
			GENERAL_INFO                      = 0x00,
			EFFECT_SPECIFIC_INFO              = 0x01
		}

		/// <summary>
		/// Native callback signature for user-activity notifications, same pointer rules as the
		/// sync handler.
		/// </summary>
		private unsafe delegate void UserActivityEventHandler(device* sender, NativeStandard.UserActivityNotification* notification);
		
		/// <summary>
		/// Custom accessors so that subscribers are combined or removed under a lock; two threads
		/// subscribing at once cannot drop each other's handler.
		/// </summary>
		public event Action<CentppFeature0600.EffectSyncEvent> OnEffectSyncBroadcast
		{
			add
			{
				lock(this /* added to comply with CLI spec */)
				{
					// Delegate.Combine returns a new list, so callers already holding the old one
					// are unaffected; adding null leaves the list unchanged.
					this.m_on_effect_sync_broadcast = ((Action<CentppFeature0600.EffectSyncEvent>)(System.Delegate.Combine(this.m_on_effect_sync_broadcast, value)));
				}
				GC.KeepAlive(this);
			}
			remove
			{
				lock(this /* added to comply with CLI spec */)
				{
					// Removing a handler that was never added leaves the list unchanged, and
					// removing the last one sets the field to null.
					this.m_on_effect_sync_broadcast = ((Action<CentppFeature0600.EffectSyncEvent>)(System.Delegate.Remove(this.m_on_effect_sync_broadcast, value)));
				}
				GC.KeepAlive(this);
			}
		}
		
		protected void raise_OnEffectSyncBroadcast(CentppFeature0600.EffectSyncEvent sync_event)
		{
			// Reads the field once into a local, so a concurrent remove between the null check and
			// the call cannot lead to calling null.
			Action<CentppFeature0600.EffectSyncEvent> handler = this.m_on_effect_sync_broadcast;
			
			if (handler != null)
			{
				// All subscribers run synchronously on the caller's thread, and an exception in
				// one stops the later ones.
				handler(sync_event);
				return;
			}
		}

		public event Action<CentppFeature0600.UserActivityEvent> OnUserActivityBroadcast
		{
			add
			{
				lock(this /* added to comply with CLI spec */)
				{
					this.m_on_user_activity_broadcast = ((Action<CentppFeature0600.UserActivityEvent>)(System.Delegate.Combine(this.m_on_user_activity_broadcast, value)));
				}
				GC.KeepAlive(this);
			}
			remove
			{
				lock(this /* added to comply with CLI spec */)
				{
					this.m_on_user_activity_broadcast = ((Action<CentppFeature0600.UserActivityEvent>)(System.Delegate.Remove(this.m_on_user_activity_broadcast, value)));
				}
				GC.KeepAlive(this);
			}
		}

		protected void raise_OnUserActivityBroadcast(CentppFeature0600.UserActivityEvent activity_event)
		{
			// Same single-read pattern as the sync event raise.
			Action<CentppFeature0600.UserActivityEvent> handler = this.m_on_user_activity_broadcast;
			
			if (handler != null)
			{
				handler(activity_event);
				return;
			}
		}

		/// <summary>
		/// Multicast list behind OnEffectSyncBroadcast; null when there are no subscribers.
		/// </summary>
		private Action<CentppFeature0600.EffectSyncEvent> m_on_effect_sync_broadcast;
		private Action<CentppFeature0600.UserActivityEvent> m_on_user_activity_broadcast;
		/// <summary>
		/// Kept in fields so that the delegates passed to Subscribe stay referenced for as long as
		/// this feature object lives.
		/// </summary>
		private EffectSyncEventHandler m_on_effect_sync_event;
		private UserActivityEventHandler m_on_user_activity_event;

		/// <summary>
		/// Fills both callback fields before subscribing, so Subscribe never receives a null
		/// delegate.
		/// </summary>
		public unsafe CentppFeature0600(DeviceBase device) : base(device, new FeatureDescr(device, 0x0600))
		{
			// Copies the cluster index and counter out of the native struct, so event handlers
			// never hold the native pointer.
			this.m_on_effect_sync_event = (sender, notification) => this.raise_OnEffectSyncBroadcast(new CentppFeature0600.EffectSyncEvent
			{
				rgb_cluster_index = notification->rgb_cluster_index,
				effect_counter = notification->effect_counter
			});
			this.m_on_user_activity_event = (sender, notification) => this.raise_OnUserActivityBroadcast(new CentppFeature0600.UserActivityEvent
			{
				activity_type = (CentppFeature0600.UserActivityEvent.ACTIVITY_TYPE)notification->activity_type
			});
			// Event index 0 carries effect sync and index 1 carries user activity; swapping them
			// would decode each struct through the wrong type.
			this.Subscribe(0, this.m_on_effect_sync_event);
			this.Subscribe(1, this.m_on_user_activity_event);
		}
	} /* class CentppFeature0600 */
} /* namespace garlanix.hidppio */
