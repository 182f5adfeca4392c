/*
 * Models a device's lighting effects. Feature8070Base binds the feature to a device through a
 * descriptor built from the static FeatureId. Feature8070 turns each native sync notification into
 * a managed SyncEffectEvent and raises OnSyncEffectBroadcast; synchronized add and remove
 * accessors guard that event's handler list. EffectData carries an effect id and a raw byte
 * buffer. Each typed subclass reads and writes named parameters at fixed byte offsets, and some of
 * those parameters share bytes. The remaining nested classes are records with zeroed defaults, and
 * the enums supply effect ids, zone locations and single-bit capability masks.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace garlanix.hidppio
{
    public class Feature8070Base : Feature
    {
        private unsafe hidpp_v2_feature* m_feat;

        /// <summary>
        /// Static and writable like the other feature ids.
        /// </summary>
        public static int FeatureId = 0x8070;

        /// <summary>
        /// FeatureId is read each time this constructor runs, so assigning the static field later
        /// affects only features constructed after that.
        /// </summary>
        public Feature8070Base(DeviceBase device) : base(device, new FeatureDescr(device, FeatureId))
        {
        }

        public unsafe Feature8070Handle* NativeFeature
        {
            get;
        }
    }

    public sealed class Feature8070 : Feature8070Base
    {
        /// <summary>
        /// Combined handler list behind OnSyncEffectBroadcast. It is null while no handler is
        /// attached. It is replaced only inside the locked accessors and is read once per raise.
        /// </summary>
        private Action<SyncEffectEvent> m_on_sync_effect_broadcast;

        /// <summary>
        /// Holds the native-callback lambda in a field, so it stays referenced for as long as this
        /// feature object does.
        /// </summary>
        private SyncEffectEventHandler m_on_sync_event;

        /// <summary>
        /// Each native notification becomes a new SyncEffectEvent. zone_control is cast to
        /// ZONE_CONTROL (0 is ALL, 1 is SINGLE), and zone_index and effect_counter are copied as
        /// they are. The native pointer is read only while the callback runs. Subscription happens
        /// here, before any managed handler can be attached, so notifications that arrive first
        /// reach a null list and are dropped by the raise method.
        /// </summary>
        public unsafe Feature8070(DeviceBase device) : base(device)
        {
            m_on_sync_event = (sender, notification) => raise_OnSyncEffectBroadcast(new SyncEffectEvent
            {
                zone_control = (SyncEffectEvent.ZONE_CONTROL)notification->zone_control,
                zone_index = notification->zone_index,
                effect_counter = notification->effect_counter
            });
            // m_on_sync_event is assigned on the statement above, so the base class always
            // receives a non-null handler here.
            Subscribe(0, m_on_sync_event);
        }

        /// <summary>
        /// Both accessors are Synchronized, so each one locks on this instance and concurrent add
        /// and remove calls cannot lose each other's update. Removing a handler that was never
        /// added leaves the list unchanged. Removing the last handler sets the field back to null.
        /// </summary>
        public event Action<SyncEffectEvent> OnSyncEffectBroadcast
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_on_sync_effect_broadcast = (Action<SyncEffectEvent>)Delegate.Combine(m_on_sync_effect_broadcast, value);
                // Keeps this instance reachable until the accessor has finished; the same call
                // ends the other accessors and getters in this file.
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_on_sync_effect_broadcast = (Action<SyncEffectEvent>)Delegate.Remove(m_on_sync_effect_broadcast, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The field is copied to a local first, so a removal on another thread between the null
        /// check and the call cannot null it mid-raise. Handlers run synchronously on the thread
        /// that delivers the notification. An exception thrown by one handler stops the later
        /// handlers in the list and propagates to the caller.
        /// </summary>
        [SpecialName]
        protected void raise_OnSyncEffectBroadcast(SyncEffectEvent sync_event)
        {
            var handler = m_on_sync_effect_broadcast;
            if (handler != null)
            {
                handler.Invoke(sync_event);
            }
        }

        /// <summary>
        /// Device-wide capability record. The constructor zeroes the numeric fields and leaves
        /// res_block_1 null.
        /// </summary>
        public class Info
        {
            public int zone_count;
            public int nv_capabilities;
            public int ext_capabilities;
            public ByteBuffer res_block_1;

            public Info()
            {
                zone_count = 0;
                nv_capabilities = 0;
                ext_capabilities = 0;
            }

            /// <summary>
            /// Each member is a single bit, so one ext_capabilities value can hold several of them;
            /// for example, 5 is GET_ZONE_EFFECT combined with SET_LED_BIN_INFO.
            /// </summary>
            public enum EXT_CAPABILITIES : byte
            {
                GET_ZONE_EFFECT = 1,
                GET_EFFECT_SETTINGS_NOT_SUPPORTED = 2,
                SET_LED_BIN_INFO = 4,
                DEVICE_MONOCHROME = 8
            }
        }

        /// <summary>
        /// Both enum defaults equal 0 (INVALID and NOT_SUPPORTED), so a new ZoneInfo reads as an
        /// unusable zone until it is filled in.
        /// </summary>
        public class ZoneInfo
        {
            public int zone_index;
            public LOCATION_EFFECT location_effect;
            public int effects_number;
            public PERSISTENCY_CAPABILITIES persistency_capabilities;
            public ByteBuffer res_block_1;

            public ZoneInfo()
            {
                zone_index = 0;
                location_effect = LOCATION_EFFECT.INVALID;
                effects_number = 0;
                persistency_capabilities = PERSISTENCY_CAPABILITIES.NOT_SUPPORTED;
            }
        }
        /// <summary>
        /// effect_id starts as DISABLED. effect_capabilities is a plain int, and the
        /// EFFECT_CAPABILITIES_* enums below give single-bit values that can be masked against it.
        /// </summary>
        public class ZoneEffectInfo
        {
            public int zone_index;
            public int zone_effect_index;
            public EFFECT_ID effect_id;
            public int effect_capabilities;
            public int effect_period;
            public ByteBuffer res_block_1;

            public ZoneEffectInfo()
            {
                zone_index = 0;
                zone_effect_index = 0;
                effect_id = EFFECT_ID.DISABLED;
                effect_capabilities = 0;
                effect_period = 0;
            }
        }

        /// <summary>
        /// Base for the typed effect views. The subclasses add no fields, only accessors over data,
        /// so changing an effect's kind means wrapping the same effect in another subclass through
        /// its copy constructor.
        /// </summary>
        public class EffectData
        {
            public EFFECT_ID effect_id;
            public ByteBuffer data;

            /// <summary>
            /// The id is first set to DISABLED, then set_data replaces it with the source's id and
            /// a clone of the source's buffer. A null source throws NullReferenceException inside
            /// set_data.
            /// </summary>
            public EffectData(EffectData copySource)
            {
                effect_id = EFFECT_ID.DISABLED;
                set_data(copySource);
            }

            /// <summary>
            /// The buffer is created with size 10, and the highest index any subclass touches is 9
            /// (the ColorWave period high byte). Every typed parameterless constructor runs this
            /// one implicitly.
            /// </summary>
            public EffectData()
            {
                effect_id = EFFECT_ID.DISABLED;
                data = new ByteBuffer(10);
            }

            internal ByteBuffer get_data()
            {
                return data;
            }

            /// <summary>
            /// Takes over the source's effect id and a Clone() of its buffer, replacing whatever
            /// buffer this object held.
            /// </summary>
            internal void set_data(EffectData effect_data)
            {
                effect_id = effect_data.effect_id;
                data = effect_data.data.Clone();
                GC.KeepAlive(this);
            }

            /// <summary>
            /// Changes only the id and leaves the bytes in data as they are.
            /// </summary>
            internal void set_effect_id(EFFECT_ID _effect_id)
            {
                effect_id = _effect_id;
            }
        }

        public class EffectDataFixed : EffectData
        {
            /// <summary>
            /// Bytes 0 to 2 give red, green and blue. Color.FromArgb with three arguments sets
            /// alpha to 255, and the result is boxed as ValueType, so callers unbox it to Color.
            /// There is no setter; these bytes can only be changed through data.
            /// </summary>
            public ValueType color
            {
                get
                {
                    ValueType result = Color.FromArgb(data[0], data[1], data[2]);
                    GC.KeepAlive(this);
                    return result;
                }
            }

            public EffectDataFixed.COLOR_ANIMATION color_animation
            {
                get
                {
                    // The enum cast does not validate, so a byte such as 9 comes back as an
                    // unnamed COLOR_ANIMATION value.
                    var result = (EffectDataFixed.COLOR_ANIMATION)data[3];
                    GC.KeepAlive(this);
                    return result;
                }
                set
                {
                    data[3] = (byte)value;
                    GC.KeepAlive(this);
                }
            }

            /// <summary>
            /// base() runs first and allocates a fresh buffer, which set_data then replaces. The id
            /// is then forced to FIXED whatever the source's id was; for example, wrapping a
            /// CYCLING effect yields FIXED with the cycling bytes kept. The other typed copy
            /// constructors follow the same order with their own id.
            /// </summary>
            public EffectDataFixed(EffectData data)
            {
                set_data(data);
                effect_id = EFFECT_ID.FIXED;
            }

            public EffectDataFixed()
            {
                effect_id = EFFECT_ID.FIXED;
            }

            public enum COLOR_ANIMATION : byte
            {
                DEFAULT = 0,
                RAMP_UP_DOWN = 1,
                NO_EFFECT = 2
            }
        }

        public class EffectDataPulsingBreathing : EffectData
        {
            public ValueType color
            {
                get
                {
                    ValueType result = Color.FromArgb(data[0], data[1], data[2]);
                    GC.KeepAlive(this);
                    return result;
                }
            }

            /// <summary>
            /// Speed lives in byte 3. The setter keeps only the low 8 bits, so 300 is stored and
            /// read back as 44.
            /// </summary>
            public int speed
            {
                get
                {
                    int result = data[3];
                    GC.KeepAlive(this);
                    return result;
                }
                set
                {
                    data[3] = (byte)value;
                    GC.KeepAlive(this);
                }
            }

            public EffectDataPulsingBreathing(EffectData data)
            {
                set_data(data);
                effect_id = EFFECT_ID.PULSING_BREATHING;
            }

            public EffectDataPulsingBreathing()
            {
                effect_id = EFFECT_ID.PULSING_BREATHING;
            }
        }

        public class EffectDataCycling : EffectData
        {
            /// <summary>
            /// Period is big-endian in bytes 5 and 6. For example, 1000 (0x03E8) stores 3 in
            /// data[5] and 232 in data[6]. Bits above 16 are dropped.
            /// </summary>
            public int period
            {
                get
                {
                    int result = (data[5] << 8) | data[6];
                    GC.KeepAlive(this);
                    return result;
                }
                set
                {
                    data[5] = (byte)(value >> 8);
                    data[6] = (byte)value;
                    GC.KeepAlive(this);
                }
            }

            /// <summary>
            /// Speed shares byte 6 with the period's low byte, and its setter zeroes byte 5. After
            /// speed = 20, period reads 20; after period = 1000, speed reads 232.
            /// </summary>
            public int speed
            {
                get
                {
                    int result = data[6];
                    GC.KeepAlive(this);
                    return result;
                }
                set
                {
                    data[5] = 0;
                    data[6] = (byte)value;
                    GC.KeepAlive(this);
                }
            }

            /// <summary>
            /// Intensity occupies byte 7 alone and is truncated to 8 bits on write.
            /// </summary>
            public int intensity
            {
                get
                {
                    int result = data[7];
                    GC.KeepAlive(this);
                    return result;
                }
                set
                {
                    data[7] = (byte)value;
                    GC.KeepAlive(this);
                }
            }

            public EffectDataCycling(EffectData data)
            {
                set_data(data);
                effect_id = EFFECT_ID.CYCLING;
            }

            public EffectDataCycling()
            {
                effect_id = EFFECT_ID.CYCLING;
            }
        }

        public class EffectDataColorWave : EffectData
        {
            /// <summary>
            /// Start color comes from bytes 0 to 2 and stop color from bytes 3 to 5, both read-only
            /// and boxed like the other colors.
            /// </summary>
            public ValueType start_color
            {
                get
                {
                    ValueType result = Color.FromArgb(data[0], data[1], data[2]);
                    GC.KeepAlive(this);
                    return result;
                }
            }

            public ValueType stop_color
            {
                get
                {
                    ValueType result = Color.FromArgb(data[3], data[4], data[5]);
                    GC.KeepAlive(this);
                    return result;
                }
            }

            /// <summary>
            /// The two period bytes are not adjacent: the high byte is at 9 and the low byte at 6.
            /// For example, 1000 stores 3 in data[9] and 232 in data[6].
            /// </summary>
            public int period
            {
                get
                {
                    int result = (data[9] << 8) | data[6];
                    GC.KeepAlive(this);
                    return result;
                }
                set
                {
                    data[9] = (byte)(value >> 8);
                    data[6] = (byte)value;
                    GC.KeepAlive(this);
                }
            }

            /// <summary>
            /// Speed shares byte 6 with the period's low byte, and its setter clears byte 9, so
            /// period and speed always read the same value afterwards.
            /// </summary>
            public int speed
            {
                get
                {
                    int result = data[6];
                    GC.KeepAlive(this);
                    return result;
                }
                set
                {
                    data[9] = 0;
                    data[6] = (byte)value;
                    GC.KeepAlive(this);
                }
            }

            /// <summary>
            /// Intensity sits in byte 8, and animation in byte 7; both lie between the period's two
            /// bytes.
            /// </summary>
            public int intensity
            {
                get
                {
                    int result = data[8];
                    GC.KeepAlive(this);
                    return result;
                }
                set
                {
                    data[8] = (byte)value;
                    GC.KeepAlive(this);
                }
            }

            public EffectDataColorWave.ANIMATION animation
            {
                get
                {
                    var result = (EffectDataColorWave.ANIMATION)data[7];
                    GC.KeepAlive(this);
                    return result;
                }
                set
                {
                    data[7] = (byte)value;
                    GC.KeepAlive(this);
                }
            }

            public EffectDataColorWave(EffectData data)
            {
                set_data(data);
                effect_id = EFFECT_ID.COLOR_WAVE;
            }

            public EffectDataColorWave()
            {
                effect_id = EFFECT_ID.COLOR_WAVE;
            }

            public enum ANIMATION : byte
            {
                DEFAULT = 0,
                HORIZONTAL = 1,
                VERTICAL = 2,
                CENTER_OUT = 3,
                INWARD = 4,
                OUTWARD = 5,
                REVERSE_HORIZONTAL = 6,
                REVERSE_VERTICAL = 7,
                CENTER_IN = 8
            }
        }

        /// <summary>
        /// Sky color is read from bytes 0 to 2 and star color from bytes 3 to 5. No other bytes
        /// have accessors.
        /// </summary>
        public class EffectDataStarlight : EffectData
        {
            public ValueType sky_color
            {
                get
                {
                    ValueType result = Color.FromArgb(data[0], data[1], data[2]);
                    GC.KeepAlive(this);
                    return result;
                }
            }

            public ValueType star_Color
            {
                get
                {
                    ValueType result = Color.FromArgb(data[3], data[4], data[5]);
                    GC.KeepAlive(this);
                    return result;
                }
            }

            public EffectDataStarlight(EffectData data)
            {
                set_data(data);
                effect_id = EFFECT_ID.STARLIGHT;
            }

            public EffectDataStarlight()
            {
                effect_id = EFFECT_ID.STARLIGHT;
            }
        }

        /// <summary>
        /// Press color is read from bytes 0 to 2 and release color from bytes 3 to 5. Delay is
        /// big-endian in bytes 6 and 7; for example, 500 (0x01F4) stores 1 and 244.
        /// </summary>
        public class EffectDataLightOnPress : EffectData
        {
            public ValueType press_color
            {
                get
                {
                    ValueType result = Color.FromArgb(data[0], data[1], data[2]);
                    GC.KeepAlive(this);
                    return result;
                }
            }

            public ValueType release_Color
            {
                get
                {
                    ValueType result = Color.FromArgb(data[3], data[4], data[5]);
                    GC.KeepAlive(this);
                    return result;
                }
            }

            public int delay
            {
                get
                {
                    int result = (data[6] << 8) | data[7];
                    GC.KeepAlive(this);
                    return result;
                }
                set
                {
                    data[6] = (byte)(value >> 8);
                    data[7] = (byte)value;
                    GC.KeepAlive(this);
                }
            }

            public EffectDataLightOnPress(EffectData data)
            {
                set_data(data);
                effect_id = EFFECT_ID.LIGHT_ON_PRESS;
            }

            public EffectDataLightOnPress()
            {
                effect_id = EFFECT_ID.LIGHT_ON_PRESS;
            }
        }

        /// <summary>
        /// Color is in bytes 0 to 2, period in bytes 3 and 4 (big-endian), animation in byte 5 and
        /// intensity in byte 6.
        /// </summary>
        public class EffectDataPulsingBreathingWaveform : EffectData
        {
            public ValueType color
            {
                get
                {
                    ValueType result = Color.FromArgb(data[0], data[1], data[2]);
                    GC.KeepAlive(this);
                    return result;
                }
            }

            public int period
            {
                get
                {
                    int result = (data[3] << 8) | data[4];
                    GC.KeepAlive(this);
                    return result;
                }
                set
                {
                    data[3] = (byte)(value >> 8);
                    data[4] = (byte)value;
                    GC.KeepAlive(this);
                }
            }

            /// <summary>
            /// Speed shares byte 4 with the period's low byte, and its setter zeroes byte 3, the
            /// same overlap as in Cycling.
            /// </summary>
            public int speed
            {
                get
                {
                    int result = data[4];
                    GC.KeepAlive(this);
                    return result;
                }
                set
                {
                    data[3] = 0;
                    data[4] = (byte)value;
                    GC.KeepAlive(this);
                }
            }

            public EffectDataPulsingBreathingWaveform.ANIMATION animation
            {
                get
                {
                    var result = (EffectDataPulsingBreathingWaveform.ANIMATION)data[5];
                    GC.KeepAlive(this);
                    return result;
                }
                set
                {
                    data[5] = (byte)value;
                    GC.KeepAlive(this);
                }
            }

            public int intensity
            {
                get
                {
                    int result = data[6];
                    GC.KeepAlive(this);
                    return result;
                }
                set
                {
                    data[6] = (byte)value;
                    GC.KeepAlive(this);
                }
            }

            public EffectDataPulsingBreathingWaveform(EffectData data)
            {
                set_data(data);
                effect_id = EFFECT_ID.PULSING_BREATHING_WAVEFORM;
            }

            public EffectDataPulsingBreathingWaveform()
            {
                effect_id = EFFECT_ID.PULSING_BREATHING_WAVEFORM;
            }

            public enum ANIMATION : byte
            {
                DEFAULT = 0,
                SINE = 1,
                SQUARE = 2,
                TRIANGLE = 3,
                SAW_TOOTH = 4,
                SHARK_FIN = 5,
                EXPONENTIAL = 6
            }
        }

        /// <summary>
        /// nv_capability is not set by the constructor, so it starts at 0, which matches no
        /// NV_CAPABILITIES member. capability_state starts as NO_CHANGE.
        /// </summary>
        public class NVConfig
        {
            public NV_CAPABILITIES nv_capability;
            public CAPABILITY_STATE capability_state;
            public byte param_1;
            public byte param_2;
            public ByteBuffer res_block_1;

            public NVConfig()
            {
                capability_state = CAPABILITY_STATE.NO_CHANGE;
                param_1 = 0;
                param_2 = 0;
            }
        }

        /// <summary>
        /// led_bin_index is left at 0, which is BIN_VALUE_BRIGHTNESS. Each channel is a ushort in
        /// the range 0 to 65535.
        /// </summary>
        public class LEDBinning
        {
            public byte zone_index;
            public LED_BIN_INDEX led_bin_index;
            public ushort red;
            public ushort green;
            public ushort blue;
            public ushort white;
            public ByteBuffer res_block_1;

            public LEDBinning()
            {
                zone_index = 0;
                red = 0;
                green = 0;
                blue = 0;
                white = 0;
            }
        }

        /// <summary>
        /// color is a ValueType that the constructor leaves null. Unboxing it to Color before
        /// assigning it throws NullReferenceException.
        /// </summary>
        public class EffectSettings
        {
            public byte zone_index;
            public ValueType color;
            public ushort period;
            public byte brightness;
            public byte param;
            public ByteBuffer res_block_1;

            public EffectSettings()
            {
                zone_index = 0;
                period = 0;
                brightness = 0;
                param = 0;
            }
        }

        /// <summary>
        /// Defaults to firmware control with sync events disabled.
        /// </summary>
        public class SWControl
        {
            public SWControl.SW_CONTROL sw_control_flag;
            public SWControl.SYNC_EVENTS sync_events;
            public ByteBuffer res_block_1;

            public SWControl()
            {
                sw_control_flag = SWControl.SW_CONTROL.FW;
                sync_events = SWControl.SYNC_EVENTS.DISABLED;
            }

            public enum SW_CONTROL : byte
            {
                FW = 0,
                SW = 1
            }

            public enum SYNC_EVENTS : byte
            {
                DISABLED = 0,
                SYNCHRONIZATION_EVENTS = 1
            }
        }

        /// <summary>
        /// These constructor defaults are overwritten on the native-callback path, which sets all
        /// three fields from the notification.
        /// </summary>
        public class SyncEffectEvent
        {
            public SyncEffectEvent.ZONE_CONTROL zone_control;
            public int zone_index;
            public int effect_counter;

            public SyncEffectEvent()
            {
                zone_control = SyncEffectEvent.ZONE_CONTROL.SINGLE;
                zone_index = 0;
                effect_counter = 0;
            }

            public enum ZONE_CONTROL : byte
            {
                ALL = 0,
                SINGLE = 1
            }
        }

        public enum CAPABILITY_STATE : byte
        {
            NO_CHANGE = 0,
            CAPABILITY_ENABLED = 1,
            CAPABILITY_DISABLED = 2
        }

        public enum CYCLING_DIRECTION : byte
        {
            CLOCKWISE = 0,
            ANTICLOCKWISE = 1
        }

        /// <summary>
        /// The capability enums are bit masks. Bit 0 marks support, and 16384 and 32768 mark sync
        /// capability and period. For example, 1 | 2 | 32768 = 32771 means cycling is supported
        /// with speed and period.
        /// </summary>
        public enum EFFECT_CAPABILITIES_COLOR_CYCLING : ushort
        {
            COLOR_CYCLING_NOT_SUPPORTED = 0,
            COLOR_CYCLING_SUPPORTED = 1,
            COLOR_CYCLING_SPEED = 2,
            COLOR_CYCLING_INTENSITY = 4,
            COLOR_CYCLING_SYNC_EFFECT_CAPABLE = 16384,
            COLOR_CYCLING_PERIOD = 32768
        }

        public enum EFFECT_CAPABILITIES_COLOR_WAVE : ushort
        {
            COLOR_WAVE_NOT_SUPPORTED = 0,
            COLOR_WAVE_SUPPORTED = 1,
            COLOR_WAVE_START_COLOR = 2,
            COLOR_WAVE_STOP_COLOR = 4,
            COLOR_WAVE_SPEED = 8,
            COLOR_WAVE_INTENSITY = 16,
            COLOR_WAVE_HORIZONTAL_DIRECTION = 32,
            COLOR_WAVE_VERTICAL_DIRECTION = 64,
            COLOR_WAVE_CENTER_OUT_DIRECTION = 128,
            COLOR_WAVE_INWARD_DIRECTION = 256,
            COLOR_WAVE_OUTWARD_DIRECTION = 512,
            COLOR_WAVE_REVERSE_HORIZONTAL_DIRECTION = 1024,
            COLOR_WAVE_REVERSE_VERTICAL_DIRECTION = 2048,
            COLOR_WAVE_CENTER_IN_DIRECTION = 4096,
            COLOR_WAVE_SYNC_EFFECT_CAPABLE = 16384,
            COLOR_WAVE_PERIOD = 32768
        }

        /// <summary>
        /// The highest bit here is 4, so this mask fits in a byte, unlike the ushort masks around
        /// it.
        /// </summary>
        public enum EFFECT_CAPABILITIES_FIXED_COLOR : byte
        {
            FIXED_COLOR_NOT_SUPPORTED = 0,
            FIXED_COLOR_SUPPORTED = 1,
            FIXED_COLOR_RAMP_UP_DOWN = 2,
            FIXED_COLOR_NO_EFFECT = 4
        }

        public enum EFFECT_CAPABILITIES_PULSING_BREATHING_WAVEFORM : ushort
        {
            PULSING_BREATHING_WAVEFORM_NOT_SUPPORTED = 0,
            PULSING_BREATHING_WAVEFORM_SUPPORTED = 1,
            PULSING_BREATHING_WAVEFORM_SPEED = 2,
            PULSING_BREATHING_WAVEFORM_INTENSITY = 4,
            PULSING_BREATHING_WAVEFORM_SINE_WAVEFORM = 8,
            PULSING_BREATHING_WAVEFORM_SQUARE_WAVEFORM = 16,
            PULSING_BREATHING_WAVEFORM_TRIANGLE_WAVEFORM = 32,
            PULSING_BREATHING_WAVEFORM_SAW_TOOTH_WAVEFORM = 64,
            PULSING_BREATHING_WAVEFORM_SHARK_FIN_WAVEFORM = 128,
            PULSING_BREATHING_WAVEFORM_EXPONENTIAL = 256,
            PULSING_BREATHING_WAVEFORM_SYNC_EFFECT_CAPABLE = 16384,
            PULSING_BREATHING_WAVEFORM_PERIOD = 32768
        }

        /// <summary>
        /// No nested EffectData subclass sets AUDIO_VISUALIZER, BOOT_UP or DEMO_MODE, so effects
        /// with those ids stay plain EffectData.
        /// </summary>
        public enum EFFECT_ID : byte
        {
            DISABLED = 0,
            FIXED = 1,
            PULSING_BREATHING = 2,
            CYCLING = 3,
            COLOR_WAVE = 4,
            STARLIGHT = 5,
            LIGHT_ON_PRESS = 6,
            AUDIO_VISUALIZER = 7,
            BOOT_UP = 8,
            DEMO_MODE = 9,
            PULSING_BREATHING_WAVEFORM = 10
        }

        public enum LED_BIN_INDEX : byte
        {
            BIN_VALUE_BRIGHTNESS = 0,
            BIN_VALUE_COLOR = 1,
            CALIBRATION_FACTORS = 2,
            BRIGHTNESS = 3,
            COLORIMETRIC_X = 4,
            COLORIMETRIC_Y = 5
        }

        public enum LOCATION_EFFECT : byte
        {
            INVALID = 0,
            PRIMARY = 1,
            LOGO = 2,
            LEFT_SIDE = 3,
            RIGHT_SIDE = 4,
            COMBINED = 5,
            PRIMARY_1 = 6,
            PRIMARY_2 = 7,
            PRIMARY_3 = 8,
            PRIMARY_4 = 9,
            PRIMARY_5 = 10,
            PRIMARY_6 = 11
        }

        public enum NV_CAPABILITIES : byte
        {
            BOOT_UP_EFFECT = 1,
            DEMO = 2,
            USER_DEMO_MODE = 4
        }

        public enum PERSISTENCE : byte
        {
            VOLATILE = 0,
            VOLATILE_AND_NONVOLATILE = 1,
            NON_VOLATILE_ONLY = 2
        }

        /// <summary>
        /// NOT_SUPPORTED is 0, and the others are distinct bits, so they can be combined.
        /// </summary>
        public enum PERSISTENCY_CAPABILITIES : byte
        {
            NOT_SUPPORTED = 0,
            ALWAYS_ON = 1,
            ALWAYS_OFF = 2,
            ON_THEN_OFF = 4
        }

        /// <summary>
        /// The constructor's lambda matches this signature, and it dereferences the pointers only
        /// during the callback.
        /// </summary>
        private unsafe delegate void SyncEffectEventHandler(device* sender, NativeStandard.SyncNotification* notification);
    }
}
