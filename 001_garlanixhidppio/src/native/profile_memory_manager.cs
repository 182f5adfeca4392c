/*
 * Describes where each setting of an onboard profile lies in a sector of device memory, and reads
 * and writes those settings in a sector held as a native byte vector.
 * profile_memory_manager_create picks the component list for a profile format and fills a table of
 * offset and length pairs indexed by component id. The typed getters return a pointer into that
 * table, and the value accessors add the pair's offset to the sector's first byte. Two-byte values
 * are big-endian. The manager and the vectors are native allocations that callers free through the
 * destroy functions and delete.
 */
using System;
using System.Runtime.InteropServices;
using garlanix.hidppio;

namespace NativeStandard
{
	/// <summary>
	///  Native vector of bytes: begin, end and capacity, 24 bytes.
	/// </summary>
	public unsafe struct ByteVector
	{
		/// <summary>
		/// begin points at the first byte and end one past the last, so end - begin is the length
		/// that byte_vector_copy copies and that _validate_sector_or_throw compares with the sector
		/// size; capacity marks the end of the allocation.
		/// </summary>
		public byte* begin;
		public byte* end;
		public byte* capacity;
	}
}

/// <summary>
///  Native ids of the profile components, in ComponentId's order.
/// </summary>
public enum component_id : ulong
{
	/// <summary>
	/// Values count from 0 in declaration order, and 2 * value is the index of a component's offset
	/// in the manager's components array, so inserting or reordering members moves every later
	/// table entry.
	/// </summary>
	REPORT_RATE,
	DPI_V1,
	COLOR,
	POWER_MODE,
	ANGLE_SNAPPING,
	BUTTON_FUNCTIONS,
	G_SHIFT_FUNCTION,
	PROFILE_NAME,
	LOGO,
	SIDE,
	WRITE_COUNTER,
	POWER_SAVE_TIMEOUT,
	POWER_OFF_TIMEOUT,
	LOGO_POWER_SAVE_LIGHTING,
	SIDE_POWER_SAVE_LIGHTING,
	CLUSTER0_ACTIVE,
	CLUSTER0_PASSIVE,
	CLUSTER1_ACTIVE,
	CLUSTER1_PASSIVE,
	LIGHTING_FLAGS,
	REPORT_RATE_WIRELESS,
	REPORT_RATE_WIRED,
	DPI_V6,
	DPI_DELTA,
	BUNNY_HOPPING,
	ANALOG_BUTTON,
	/// <summary>
	/// MAX_ID is not a component but the count of those above, 26, which sizes the components array
	/// and bounds all_profile_info_HasComponent.
	/// </summary>
	MAX_ID
}

// The place of a component in the profile sector: its offset and its length in bytes. Every
// component has this layout, so the manager's table entries are the components themselves.
public struct report_rate_component { public ushort offset, length; }
public struct report_rate_wireless_component { public ushort offset, length; }
public struct report_rate_wired_component { public ushort offset, length; }
public struct dpi_v1_component { public ushort offset, length; }
public struct dpi_v6_component { public ushort offset, length; }
public struct power_mode_component { public ushort offset, length; }
public struct angle_snapping_component { public ushort offset, length; }
public struct bunny_hopping_component { public ushort offset, length; }
public struct lighting_flags_component { public ushort offset, length; }
public struct analog_button_component { public ushort offset, length; }
public struct big_endian_two_bytes_component { public ushort offset, length; }
public struct write_counter_component { public ushort offset, length; }
public struct power_save_timeout_component { public ushort offset, length; }
public struct power_off_timeout_component { public ushort offset, length; }

/// <summary>
///  The profile format of one device: its sector size and where each component stands in a
///  profile sector (length 0: the format lacks it).
/// </summary>
public unsafe struct profile_memory_manager
{
	/// <summary>
	/// The length in bytes of one sector as passed to profile_memory_manager_create;
	/// _validate_sector_or_throw refuses a held sector of any other length.
	/// </summary>
	public int sector_size;
	/// <summary>
	/// Offset then length for each component, the pair for id i at 2 * i and 2 * i + 1, 52 ushorts
	/// in all; AllocZeroed leaves components of other formats at offset 0 and length 0.
	/// </summary>
	public fixed ushort components[2 * (int)component_id.MAX_ID];
}

internal static unsafe partial class NativeModule
{
	/// <summary> Bytes of one analog button: actuation point, rapid-trigger sensitivity, rapid-trigger enable, haptic level. </summary>
	const int ANALOG_BUTTON_LENGTH = 4;
	/// <summary>
	/// An LED effect record is one effect id byte followed by ten data bytes, the layout
	/// _Get8071EffectData reads.
	/// </summary>
	const int EFFECT_LENGTH = 11;
	/// <summary>
	/// The last two bytes of a sector hold its CRC, so every component must end before them.
	/// </summary>
	const int CRC_LENGTH = 2;

	/// <summary>
	///  The components of each family of profile formats, in the order they stand in the sector.
	/// </summary>
	static (component_id id, int length)[] component_table(Feature8100.PROFILE_FORMAT format, int button_count)
	{
		// button_count scales the button tables: with 8 buttons, BUTTON_FUNCTIONS and
		// G_SHIFT_FUNCTION take 32 bytes each.
		switch (format)
		{
			// This family lays out 106 + 8 * button_count bytes; with 8 buttons that is 170.
			case Feature8100.PROFILE_FORMAT.PROFILE_FORMAT_PROTOSS_HYJAL:
			case Feature8100.PROFILE_FORMAT.PROFILE_FORMAT_LOGAN:
			case Feature8100.PROFILE_FORMAT.PROFILE_FORMAT_HEAT:
				return new[]
				{
					(component_id.REPORT_RATE, 1), (component_id.DPI_V1, 4), (component_id.COLOR, 3),
					(component_id.POWER_MODE, 1), (component_id.ANGLE_SNAPPING, 1),
					(component_id.POWER_SAVE_TIMEOUT, 2), (component_id.POWER_OFF_TIMEOUT, 2),
					(component_id.BUTTON_FUNCTIONS, 4 * button_count), (component_id.G_SHIFT_FUNCTION, 4 * button_count),
					(component_id.PROFILE_NAME, 48), (component_id.LOGO, EFFECT_LENGTH), (component_id.SIDE, EFFECT_LENGTH),
					(component_id.LOGO_POWER_SAVE_LIGHTING, EFFECT_LENGTH), (component_id.SIDE_POWER_SAVE_LIGHTING, EFFECT_LENGTH),
				};
			// This family lays out 110 + 12 * button_count bytes, the analog buttons adding 4 per
			// button; with 8 buttons that is 206.
			case Feature8100.PROFILE_FORMAT.PROFILE_FORMAT_HARPY:
			case Feature8100.PROFILE_FORMAT.PROFILE_FORMAT_HOST_LAYER:
			case Feature8100.PROFILE_FORMAT.PROFILE_FORMAT_BAYMAX:
				return new[]
				{
					(component_id.REPORT_RATE_WIRELESS, 1), (component_id.REPORT_RATE_WIRED, 1),
					(component_id.DPI_V6, 4), (component_id.DPI_DELTA, 4), (component_id.WRITE_COUNTER, 2),
					(component_id.POWER_SAVE_TIMEOUT, 2), (component_id.POWER_OFF_TIMEOUT, 2),
					(component_id.LIGHTING_FLAGS, 1), (component_id.BUNNY_HOPPING, 1),
					(component_id.BUTTON_FUNCTIONS, 4 * button_count), (component_id.G_SHIFT_FUNCTION, 4 * button_count),
					(component_id.PROFILE_NAME, 48),
					(component_id.CLUSTER0_ACTIVE, EFFECT_LENGTH), (component_id.CLUSTER0_PASSIVE, EFFECT_LENGTH),
					(component_id.CLUSTER1_ACTIVE, EFFECT_LENGTH), (component_id.CLUSTER1_PASSIVE, EFFECT_LENGTH),
					(component_id.ANALOG_BUTTON, ANALOG_BUTTON_LENGTH * button_count),
				};
			// An unknown format gets no components, so create succeeds for any sector of at least
			// two bytes and HasComponent reports every id absent.
			default:
				return new (component_id, int)[0];
		}
	}

	/// <summary>
	///  Lays the format's components one after the other; a sector too small to hold them before
	///  its CRC is refused.
	/// </summary>
	internal static profile_memory_manager* profile_memory_manager_create(Feature8100.PROFILE_FORMAT format, int sector_size, int button_count)
	{
		int offset = 0;
		var manager = (profile_memory_manager*)NativeMemory.AllocZeroed((nuint)sizeof(profile_memory_manager));
		manager->sector_size = sector_size;
		// Each component starts where the previous one ended; in the first family REPORT_RATE gets
		// offset 0, DPI_V1 offset 1, COLOR offset 5 and POWER_MODE offset 8.
		foreach (var (id, length) in component_table(format, button_count))
		{
			manager->components[2 * (int)id] = (ushort)offset;
			manager->components[2 * (int)id + 1] = (ushort)length;
			offset += length;
		}
		// The sum is checked only after the table is filled, so the manager is freed before
		// throwing. With 8 buttons in the second family the components need 206 bytes: a 208-byte
		// sector fits exactly, while a 207-byte one leaves 205 bytes before the CRC and is
		// refused.
		if (offset > sector_size - CRC_LENGTH)
		{
			NativeMemory.Free(manager);
			throw new InvalidOperationException(string.Format("A sector of {0} bytes cannot hold the {1} bytes of profile format {2}.", sector_size, offset, format));
		}
		return manager;
	}

	/// <summary>
	/// Frees only the manager; sectors are separate byte vectors released through
	/// byte_vector_destroy and delete.
	/// </summary>
	internal static void profile_memory_manager_destroy(profile_memory_manager* manager)
	{
		NativeMemory.Free(manager);
	}

	/// <summary>
	/// A component is present when its length is nonzero; an id at or past MAX_ID is reported
	/// absent instead of indexing past the table.
	/// </summary>
	internal static bool all_profile_info_HasComponent(profile_memory_manager* manager, component_id id)
	{
		return id < component_id.MAX_ID && manager->components[2 * (int)id + 1] != 0;
	}

	/// <summary>
	/// Returns the address of the component's pair inside the manager itself, so the typed pointers
	/// below are valid only while the manager lives, and their offset and length fields are those
	/// two ushorts.
	/// </summary>
	static void* component(profile_memory_manager* manager, component_id id)
	{
		return &manager->components[2 * (int)id];
	}

	/// <summary>
	/// Each typed getter casts the table pointer for the given id; the id alone decides which pair
	/// is read, whatever the pointer's type.
	/// </summary>
	internal static report_rate_component* all_profile_info_GetReportRateComponent(profile_memory_manager* manager, component_id id) => (report_rate_component*)component(manager, id);
	internal static report_rate_wireless_component* all_profile_info_GetReportRateWirelessComponent(profile_memory_manager* manager, component_id id) => (report_rate_wireless_component*)component(manager, id);
	internal static report_rate_wired_component* all_profile_info_GetReportRateWiredComponent(profile_memory_manager* manager, component_id id) => (report_rate_wired_component*)component(manager, id);
	internal static dpi_v1_component* all_profile_info_GetDpiV1Component(profile_memory_manager* manager, component_id id) => (dpi_v1_component*)component(manager, id);
	internal static dpi_v6_component* all_profile_info_GetDpiV6Component(profile_memory_manager* manager, component_id id) => (dpi_v6_component*)component(manager, id);
	internal static power_mode_component* all_profile_info_GetPowerModeComponent(profile_memory_manager* manager, component_id id) => (power_mode_component*)component(manager, id);
	internal static angle_snapping_component* all_profile_info_GetAngleSnappingComponent(profile_memory_manager* manager, component_id id) => (angle_snapping_component*)component(manager, id);
	internal static bunny_hopping_component* all_profile_info_GetBunnyHoppingComponent(profile_memory_manager* manager, component_id id) => (bunny_hopping_component*)component(manager, id);
	internal static lighting_flags_component* all_profile_info_GetLightingFlagsComponent(profile_memory_manager* manager, component_id id) => (lighting_flags_component*)component(manager, id);
	internal static analog_button_component* all_profile_info_GetAnalogButtonComponent(profile_memory_manager* manager, component_id id) => (analog_button_component*)component(manager, id);
	internal static write_counter_component* all_profile_info_GetWriteCounterComponent(profile_memory_manager* manager, component_id id) => (write_counter_component*)component(manager, id);
	internal static power_save_timeout_component* all_profile_info_GetPowerSaveTimeoutComponent(profile_memory_manager* manager, component_id id) => (power_save_timeout_component*)component(manager, id);
	internal static power_off_timeout_component* all_profile_info_GetPowerOffTimeoutComponent(profile_memory_manager* manager, component_id id) => (power_off_timeout_component*)component(manager, id);

	/// <summary>
	///  The first byte of a component in the sector.
	/// </summary>
	internal static byte* component_bytes(profile_memory_manager* manager, component_id id, NativeStandard.ByteVector* sector)
	{
		// Adds the component's offset to the sector's first byte; OnboardProfile runs
		// _validate_sector_or_throw first, so the sector has the format's length.
		return sector->begin + manager->components[2 * (int)id];
	}

	static byte* place(void* component, NativeStandard.ByteVector* sector)
	{
		// Reads the offset through big_endian_two_bytes_component, which serves for every
		// component struct because they all share its two-ushort layout.
		return sector->begin + ((big_endian_two_bytes_component*)component)->offset;
	}

	/// <summary>
	/// A report rate is a single byte cast to or from the enum, so a byte the enum names no value
	/// for still reads back as that number.
	/// </summary>
	internal static FeatureRecord.REPORT_RATE report_rate_component_get_report_rate(report_rate_component* component, NativeStandard.ByteVector* sector) => (FeatureRecord.REPORT_RATE)place(component, sector)[0];
	internal static void report_rate_component_set_report_rate(report_rate_component* component, NativeStandard.ByteVector* sector, FeatureRecord.REPORT_RATE value) => place(component, sector)[0] = (byte)value;
	internal static FeatureRecord.REPORT_RATE_EXT report_rate_wireless_component_get_report_rate(report_rate_wireless_component* component, NativeStandard.ByteVector* sector) => (FeatureRecord.REPORT_RATE_EXT)place(component, sector)[0];
	internal static void report_rate_wireless_component_set_report_rate(report_rate_wireless_component* component, NativeStandard.ByteVector* sector, FeatureRecord.REPORT_RATE_EXT value) => place(component, sector)[0] = (byte)value;
	internal static FeatureRecord.REPORT_RATE_EXT report_rate_wired_component_get_report_rate(report_rate_wired_component* component, NativeStandard.ByteVector* sector) => (FeatureRecord.REPORT_RATE_EXT)place(component, sector)[0];
	internal static void report_rate_wired_component_set_report_rate(report_rate_wired_component* component, NativeStandard.ByteVector* sector, FeatureRecord.REPORT_RATE_EXT value) => place(component, sector)[0] = (byte)value;

	/// <summary>
	/// The high byte comes first: bytes 0x03 0x20 read as 800, and set_big_endian with 800 writes
	/// them back.
	/// </summary>
	static ushort get_big_endian(byte* value) => (ushort)(value[0] << 8 | value[1]);
	static void set_big_endian(byte* value, ushort new_value) { value[0] = (byte)(new_value >> 8); value[1] = (byte)new_value; }

	// DPI: the default resolution, then the shift resolution, two big-endian bytes each.
	internal static ushort dpi_v1_component_get_resolution_default(dpi_v1_component* component, NativeStandard.ByteVector* sector) => get_big_endian(place(component, sector));
	internal static void dpi_v1_component_set_resolution_default(dpi_v1_component* component, NativeStandard.ByteVector* sector, ushort value) => set_big_endian(place(component, sector), value);
	/// <summary>
	/// The shift resolution sits two bytes after the default inside the four-byte component; bytes
	/// 0x03 0x20 0x06 0x40 give a default of 800 and a shift of 1600.
	/// </summary>
	internal static ushort dpi_v1_component_get_resolution_shift(dpi_v1_component* component, NativeStandard.ByteVector* sector) => get_big_endian(place(component, sector) + 2);
	internal static void dpi_v1_component_set_resolution_shift(dpi_v1_component* component, NativeStandard.ByteVector* sector, ushort value) => set_big_endian(place(component, sector) + 2, value);
	/// <summary>
	/// DPI_V6 keeps the same default-then-shift layout at its own offset.
	/// </summary>
	internal static ushort dpi_v6_component_get_resolution_default(dpi_v6_component* component, NativeStandard.ByteVector* sector) => get_big_endian(place(component, sector));
	internal static void dpi_v6_component_set_resolution_default(dpi_v6_component* component, NativeStandard.ByteVector* sector, ushort value) => set_big_endian(place(component, sector), value);
	internal static ushort dpi_v6_component_get_resolution_shift(dpi_v6_component* component, NativeStandard.ByteVector* sector) => get_big_endian(place(component, sector) + 2);
	internal static void dpi_v6_component_set_resolution_shift(dpi_v6_component* component, NativeStandard.ByteVector* sector, ushort value) => set_big_endian(place(component, sector) + 2, value);

	internal static byte power_mode_component_get_power_mode(power_mode_component* component, NativeStandard.ByteVector* sector) => place(component, sector)[0];
	/// <summary>
	/// Any nonzero byte reads as true, and a write stores exactly 1 or 0.
	/// </summary>
	internal static bool angle_snapping_component_get_angle_snapping(angle_snapping_component* component, NativeStandard.ByteVector* sector) => place(component, sector)[0] != 0;
	internal static void angle_snapping_component_set_angle_snapping(angle_snapping_component* component, NativeStandard.ByteVector* sector, bool value) => place(component, sector)[0] = (byte)(value ? 1 : 0);
	internal static byte bunny_hopping_component_get_bunny_hopping_timeout(bunny_hopping_component* component, NativeStandard.ByteVector* sector) => place(component, sector)[0];
	internal static void bunny_hopping_component_set_bunny_hopping_timeout(bunny_hopping_component* component, NativeStandard.ByteVector* sector, byte value) => place(component, sector)[0] = value;
	internal static byte lighting_flags_component_get_lighting(lighting_flags_component* component, NativeStandard.ByteVector* sector) => place(component, sector)[0];
	internal static void lighting_flags_component_set_lighting(lighting_flags_component* component, NativeStandard.ByteVector* sector, byte value) => place(component, sector)[0] = value;

	/// <summary>
	/// Serves any two-byte component whose pointer is cast to this type; WRITE_COUNTER and both
	/// timeouts have length 2 in the tables above.
	/// </summary>
	internal static ushort big_endian_two_bytes_component_get_value(big_endian_two_bytes_component* component, NativeStandard.ByteVector* sector) => get_big_endian(place(component, sector));
	internal static void big_endian_two_bytes_component_set_value(big_endian_two_bytes_component* component, NativeStandard.ByteVector* sector, ushort value) => set_big_endian(place(component, sector), value);

	/// <summary>
	///  The settings of one analog button; an index past the buttons is refused.
	/// </summary>
	static byte* analog_button(analog_button_component* component, NativeStandard.ByteVector* sector, ulong index)
	{
		// The button count comes from the component's length: 64 bytes give 16 buttons, so index
		// 15 is the last accepted and 16 throws. An absent component has length 0 and refuses
		// every index.
		if (index >= (ulong)(component->length / ANALOG_BUTTON_LENGTH))
			throw new ArgumentOutOfRangeException(nameof(index), index, "No analog button of that index.");
		// Each button's four bytes follow the previous button's, so button 2 starts 8 bytes into
		// the component.
		return place(component, sector) + ANALOG_BUTTON_LENGTH * (int)index;
	}

	/// <summary>
	/// Each accessor picks one of the chosen button's four bytes in the order given by
	/// ANALOG_BUTTON_LENGTH's comment; rapid-trigger enable, like angle snapping, reads nonzero as
	/// true.
	/// </summary>
	internal static byte analog_button_component_get_actuation_point(analog_button_component* component, NativeStandard.ByteVector* sector, ulong index) => analog_button(component, sector, index)[0];
	internal static void analog_button_component_set_actuation_point(analog_button_component* component, NativeStandard.ByteVector* sector, byte value, ulong index) => analog_button(component, sector, index)[0] = value;
	internal static byte analog_button_component_get_rapid_trigger_sensitivity(analog_button_component* component, NativeStandard.ByteVector* sector, ulong index) => analog_button(component, sector, index)[1];
	internal static void analog_button_component_set_rapid_trigger_sensitivity(analog_button_component* component, NativeStandard.ByteVector* sector, byte value, ulong index) => analog_button(component, sector, index)[1] = value;
	internal static bool analog_button_component_get_rapid_trigger_enable(analog_button_component* component, NativeStandard.ByteVector* sector, ulong index) => analog_button(component, sector, index)[2] != 0;
	internal static void analog_button_component_set_rapid_trigger_enable(analog_button_component* component, NativeStandard.ByteVector* sector, bool value, ulong index) => analog_button(component, sector, index)[2] = (byte)(value ? 1 : 0);
	internal static byte analog_button_component_get_haptic_level(analog_button_component* component, NativeStandard.ByteVector* sector, ulong index) => analog_button(component, sector, index)[3];
	internal static void analog_button_component_set_haptic_level(analog_button_component* component, NativeStandard.ByteVector* sector, byte value, ulong index) => analog_button(component, sector, index)[3] = value;

	/// <summary>
	///  A new vector holding a copy of the bytes; null for null.
	/// </summary>
	internal static NativeStandard.ByteVector* byte_vector_copy(NativeStandard.ByteVector* source)
	{
		if (source == null)
			return null;
		// The copy takes end - begin bytes, so spare capacity of the source is dropped and the
		// copy's capacity equals its end.
		nuint length = (nuint)(source->end - source->begin);
		var vector = (NativeStandard.ByteVector*)NativeMemory.Alloc((nuint)sizeof(NativeStandard.ByteVector));
		vector->begin = (byte*)NativeMemory.Alloc(length);
		NativeMemory.Copy(source->begin, vector->begin, length);
		vector->end = vector->capacity = vector->begin + length;
		return vector;
	}

	/// <summary>
	/// Frees the bytes and nulls the three pointers but leaves the vector record itself allocated;
	/// _SetNativeSector follows with delete to free that record.
	/// </summary>
	internal static void byte_vector_destroy(NativeStandard.ByteVector* vector)
	{
		NativeMemory.Free(vector->begin);
		vector->begin = vector->end = vector->capacity = null;
	}

	/// <summary>
	/// Frees a block from NativeMemory; the size is taken for callers such as _SetNativeSector that
	/// pass the vector record's 24 bytes, and Free does not need it.
	/// </summary>
	internal static void delete(void* pointer, ulong size)
	{
		NativeMemory.Free(pointer);
	}
}
