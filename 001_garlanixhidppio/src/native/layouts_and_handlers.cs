/*
 * Gives managed code fixed-size, opaque value types for native C++ records, so each can be
 * embedded, allocated or passed by address with exactly the byte count native code expects. Each
 * struct states its size in StructLayout and holds one private long or int, so no named field
 * reaches the bytes beyond the first, and the field type affects alignment. The rest declares
 * delegate types in short namespaces. Each delegate maps a native record, passed by pointer or by
 * value, or a small integer, to a managed result such as a feature description, DPI range, color
 * or string. Several namespaces reuse a delegate name with the same or a different signature, so
 * each is a distinct type. No state is shared and no call order is set here.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.Versioning;
using System.Security;

/// <summary>
/// Size gives the whole byte count of the record. The long field covers only the first 8 bytes, and
/// the runtime pads the struct out to 232. UnsafeValueType marks the type as holding an unmanaged
/// buffer that might overflow, which lets the runtime guard it with overrun checks.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 232)]
[UnsafeValueType]
[NativeCppClass]
internal struct Blob232 { private long storage; }

/// <summary>
/// For every Blob type the name suffix equals its Size. A struct can stand in only for a native
/// record of that exact size: using Blob38 where 39 bytes are written would leave the last byte
/// outside the allocation.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 38)]
[UnsafeValueType]
[NativeCppClass]
internal struct Blob38 { private long storage; }

/// <summary>
/// NativeCppClass and UnsafeValueType appear in either order across these structs. Attribute order
/// has no effect on layout or behavior.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 236)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob236 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 240)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob240 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 39)]
[UnsafeValueType]
[NativeCppClass]
internal struct Blob39 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 40)]
[UnsafeValueType]
[NativeCppClass]
internal struct Blob40 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 42)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob42 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 43)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob43 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 44)]
[UnsafeValueType]
[NativeCppClass]
internal struct Blob44 { private long storage; }

/// <summary>
/// Sizes in this run are not in ascending order, so a size must be looked up by name rather than by
/// position.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 314)]
[UnsafeValueType]
[NativeCppClass]
internal struct Blob314 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 46)]
[UnsafeValueType]
[NativeCppClass]
internal struct Blob46 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 47)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob47 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 48)]
[UnsafeValueType]
[NativeCppClass]
internal struct Blob48 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 49)]
[UnsafeValueType]
[NativeCppClass]
internal struct Blob49 { private long storage; }

/// <summary>
/// The large group, 352 to 392 bytes, is built the same way as the small ones: one long at offset 0
/// and the rest as padding up to Size.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 352)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob352 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 354)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob354 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 50)]
[UnsafeValueType]
[NativeCppClass]
internal struct Blob50 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 356)]
[UnsafeValueType]
[NativeCppClass]
internal struct Blob356 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 362)]
[UnsafeValueType]
[NativeCppClass]
internal struct Blob362 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 364)]
[UnsafeValueType]
[NativeCppClass]
internal struct Blob364 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 366)]
[UnsafeValueType]
[NativeCppClass]
internal struct Blob366 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 370)]
[UnsafeValueType]
[NativeCppClass]
internal struct Blob370 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 52)]
[UnsafeValueType]
[NativeCppClass]
internal struct Blob52 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 376)]
[UnsafeValueType]
[NativeCppClass]
internal struct Blob376 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 380)]
[UnsafeValueType]
[NativeCppClass]
internal struct Blob380 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 384)]
[UnsafeValueType]
[NativeCppClass]
internal struct Blob384 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 53)]
[UnsafeValueType]
[NativeCppClass]
internal struct Blob53 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 392)]
[UnsafeValueType]
[NativeCppClass]
internal struct Blob392 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 54)]
[UnsafeValueType]
[NativeCppClass]
internal struct Blob54 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 55)]
[UnsafeValueType]
[NativeCppClass]
internal struct Blob55 { private long storage; }

/// <summary>
/// Blob20 and IntBlob20 are both 20 bytes but are separate types. The long field here can give
/// 8-byte alignment where IntBlob20's int gives 4, so embedding one in place of the other can shift
/// the offsets of the fields that follow.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 20)]
[UnsafeValueType]
[NativeCppClass]
internal struct Blob20 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 58)]
[UnsafeValueType]
[NativeCppClass]
internal struct Blob58 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 59)]
[UnsafeValueType]
[NativeCppClass]
internal struct Blob59 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 60)]
[UnsafeValueType]
[NativeCppClass]
internal struct Blob60 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 61)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob61 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 62)]
[UnsafeValueType]
[NativeCppClass]
internal struct Blob62 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 63)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob63 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 64)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob64 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 65)]
[UnsafeValueType]
[NativeCppClass]
internal struct Blob65 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 66)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob66 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 67)]
[UnsafeValueType]
[NativeCppClass]
internal struct Blob67 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 68)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob68 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 69)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob69 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 70)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob70 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 71)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob71 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob72 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 73)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob73 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 74)]
[UnsafeValueType]
[NativeCppClass]
internal struct Blob74 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 75)]
[UnsafeValueType]
[NativeCppClass]
internal struct Blob75 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 76)]
[UnsafeValueType]
[NativeCppClass]
internal struct Blob76 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 77)]
[UnsafeValueType]
[NativeCppClass]
internal struct Blob77 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 78)]
[UnsafeValueType]
[NativeCppClass]
internal struct Blob78 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 80)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob80 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 81)]
[UnsafeValueType]
[NativeCppClass]
internal struct Blob81 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 82)]
[UnsafeValueType]
[NativeCppClass]
internal struct Blob82 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 83)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob83 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 85)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob85 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 86)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob86 { private long storage; }

/// <summary>
/// Blob87 is one of many sizes that are not a multiple of the long field's 8 bytes. Only Size, not
/// the field, sets where the record ends.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 87)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob87 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 88)]
[UnsafeValueType]
[NativeCppClass]
internal struct Blob88 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 89)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob89 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 90)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob90 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 93)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob93 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 94)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob94 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 95)]
[UnsafeValueType]
[NativeCppClass]
internal struct Blob95 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 96)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob96 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 97)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob97 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 101)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob101 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 105)]
[NativeCppClass]
[UnsafeValueType]
internal struct Blob105 { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 111)]
[UnsafeValueType]
[NativeCppClass]
internal struct Blob111 { private long storage; }

/// <summary>
/// Unlike the Blob types, the IntBlob types carry no UnsafeValueType and hold an int, so they get
/// no overrun marking and have 4-byte field alignment.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 20)]
[NativeCppClass]
internal struct IntBlob20 { private int storage; }

[StructLayout(LayoutKind.Sequential, Size = 28)]
[NativeCppClass]
internal struct IntBlob28 { private int storage; }

/// <summary>
/// Same size and field as IntBlob20 but a separate type. C# allows no assignment between the two,
/// which keeps each tied to its own native record.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 20)]
[NativeCppClass]
internal struct IntBlob20B { private int storage; }

/// <summary>
/// IntBlob28B pairs with IntBlob28 in the same way: identical layout, distinct type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 28)]
[NativeCppClass]
internal struct IntBlob28B { private int storage; }

[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
internal struct IntBlob36 { private int storage; }

[StructLayout(LayoutKind.Sequential, Size = 44)]
[NativeCppClass]
internal struct IntBlob44 { private int storage; }

[StructLayout(LayoutKind.Sequential, Size = 76)]
[NativeCppClass]
internal struct IntBlob76 { private int storage; }

/// <summary>
/// IntBlob12 is the smallest of the int-aligned blocks: one int followed by 8 bytes of padding.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 12)]
[NativeCppClass]
internal struct IntBlob12 { private int storage; }

[StructLayout(LayoutKind.Sequential, Size = 84)]
[NativeCppClass]
internal struct IntBlob84 { private int storage; }

/// <summary>
/// A 64-byte block with 8-byte alignment. No field gives named access to its contents.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 64)]
[NativeCppClass]
internal struct EHExceptionRecord { private long storage; }

/// <summary>
/// A COM interface object starts with a pointer to its method table, and 8 bytes hold exactly one
/// such pointer in a 64-bit process. No methods are declared on these structs.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICLRRuntimeHost { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ICorRuntimeHost { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct IUnknown { private long storage; }

/// <summary>
/// The Windows EXCEPTION_POINTERS record holds two pointers, the exception record and the context
/// record, which fill 16 bytes in a 64-bit process.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct _EXCEPTION_POINTERS { private long storage; }

/// <summary>
/// A GUID is 16 bytes: a 32-bit value, two 16-bit values and eight single bytes. The int field
/// gives 4-byte alignment, matching that first member.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
[UnsafeValueType]
internal struct _GUID { private int storage; }

/// <summary>
/// Same 16-byte, int-aligned layout as _GUID, but a distinct type, so values of one cannot be
/// assigned to the other.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[UnsafeValueType]
[NativeCppClass]
internal struct __s_GUID { private int storage; }

/// <summary>
/// 16 bytes with 8-byte alignment. __std_type_info_data below has the same size and alignment but
/// also carries UnsafeValueType.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct __std_exception_data { private long storage; }

[StructLayout(LayoutKind.Sequential, Size = 16)]
[UnsafeValueType]
[NativeCppClass]
internal struct __std_type_info_data { private long storage; }

/// <summary>
/// These RTTI descriptor structs hold int rather than long fields, so they are 4-byte aligned.
/// Their sizes 36, 36, 20, 36 and 28 are multiples of 4, so that alignment adds no tail padding.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 36)]
[UnsafeValueType]
[NativeCppClass]
internal struct _s__CatchableType { private int storage; }

[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
[UnsafeValueType]
internal struct _s__RTTIBaseClassDescriptor { private int storage; }

[StructLayout(LayoutKind.Sequential, Size = 20)]
[NativeCppClass]
internal struct _s__RTTIClassHierarchyDescriptor { private int storage; }

[StructLayout(LayoutKind.Sequential, Size = 36)]
[NativeCppClass]
internal struct _s__RTTICompleteObjectLocator2 { private int storage; }

[StructLayout(LayoutKind.Sequential, Size = 28)]
[NativeCppClass]
internal struct _s__ThrowInfo { private int storage; }

/// <summary>
/// Blob8 is exactly its single long field, so unlike the other Blob types it has no padding.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct Blob8 { private long storage; }

/// <summary>
/// 24 bytes with 8-byte alignment, and marked UnsafeValueType like most Blob types.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
[UnsafeValueType]
[NativeCppClass]
internal struct type_info { private long storage; }

namespace c
{
/// <summary>
/// With one long and Size 8, the whole struct is that one field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct LanguageSupport { private long storage; }
}
namespace d
{
/// <summary>
/// The same Byte-to-Int32 signature is declared as IntHandler in namespaces d, k, m, s and v. These
/// are five distinct delegate types, so a handler of one must be wrapped, as in new
/// k.IntHandler(handler.Invoke), rather than cast to serve another.
/// </summary>
internal delegate System.Int32 IntHandler(System.Byte value);
}
namespace d
{
/// <summary>
/// Takes the native feature_8100 value and returns the Feature8100 one. Both types are named
/// ONBOARD_MODE, so only the namespace tells them apart at a call site.
/// </summary>
internal delegate garlanix.hidppio.Feature8100.ONBOARD_MODE OnboardModeHandler(garlanix.hidppio.feature_8100.ONBOARD_MODE onboard_mode);
}
namespace d
{
/// <summary>
/// The parameter is a raw pointer, so the delegate can be invoked only in an unsafe context, and
/// the record must stay in place until the call returns. The signature itself does not reject a
/// null pointer.
/// </summary>
internal unsafe delegate garlanix.hidppio.Feature8100.OnboardProfilesInfo OnboardProfilesInfoHandler(NativeStandard.NativeOnboardProfilesInfo* native_profiles_info);
}
namespace d
{
/// <summary>
/// Takes the same pointer type as OnboardProfilesInfoHandler but yields a string, so both handlers
/// can be run over one native record.
/// </summary>
internal unsafe delegate System.String OnboardProfilesInfoToStringHandler(NativeStandard.NativeOnboardProfilesInfo* native_profiles_info);
}
namespace d
{
/// <summary>
/// The return type is spelled OnboardProfileDirectoryEntires and must be written that way wherever
/// it is used.
/// </summary>
internal unsafe delegate garlanix.hidppio.Feature8100.OnboardProfileDirectoryEntires ProfileDirectoryHandler(NativeStandard.NativeProfileDirectory* native_directory);
}
namespace f
{
/// <summary>
/// Returns System.Drawing.Color, which the System.Drawing import brings in, from a pointer to a
/// feature_8070 color_data record.
/// </summary>
internal unsafe delegate System.Drawing.Color ColorHandler(garlanix.hidppio.feature_8070.color_data* response);
}
namespace f
{
/// <summary>
/// Each delegate in namespace f pairs a pointer to a lowercase feature_8070 record with the
/// Feature8070 type of matching name: effect_data to EffectData, zone_info to ZoneInfo, and so on.
/// </summary>
internal unsafe delegate garlanix.hidppio.Feature8070.EffectData EffectDataHandler(garlanix.hidppio.feature_8070.effect_data* response);
}
namespace f
{
internal unsafe delegate garlanix.hidppio.Feature8070.EffectSettings EffectSettingsHandler(garlanix.hidppio.feature_8070.effect_settings* response);
}
namespace f
{
internal unsafe delegate garlanix.hidppio.Feature8070.Info InfoHandler(garlanix.hidppio.feature_8070.info* response);
}
namespace f
{
internal unsafe delegate garlanix.hidppio.Feature8070.LEDBinning LEDBinningHandler(garlanix.hidppio.feature_8070.led_binning* response);
}
namespace f
{
/// <summary>
/// f.NVConfigHandler reads an nv_config record, while w.NVConfigHandler takes and returns a single
/// byte. They share a name but have unrelated signatures.
/// </summary>
internal unsafe delegate garlanix.hidppio.Feature8070.NVConfig NVConfigHandler(garlanix.hidppio.feature_8070.nv_config* response);
}
namespace f
{
internal unsafe delegate garlanix.hidppio.Feature8070.SWControl SWControlHandler(garlanix.hidppio.feature_8070.sw_control* response);
}
namespace f
{
internal unsafe delegate garlanix.hidppio.Feature8070.ZoneEffectInfo ZoneEffectInfoHandler(garlanix.hidppio.feature_8070.zone_effect_info* response);
}
namespace f
{
internal unsafe delegate garlanix.hidppio.Feature8070.ZoneInfo ZoneInfoHandler(garlanix.hidppio.feature_8070.zone_info* response);
}
namespace h
{
/// <summary>
/// DeviceInfoHandler exists in h, q, u and w, each with a different native input and a different
/// DeviceInfo return type. The four are unrelated despite the shared name.
/// </summary>
internal unsafe delegate garlanix.hidppio.Feature8081.DeviceInfo DeviceInfoHandler(NativeStandard.NativeDevice8081Info* response);
}
namespace h
{
/// <summary>
/// Namespaces h, q and u each declare a ZonePresenceHandler over the same NativeZonePresence reply.
/// They are separate delegate types that share one native layout, so a change to that record
/// affects all three.
/// </summary>
internal unsafe delegate garlanix.hidppio.types.ZonePresence ZonePresenceHandler(NativeStandard.NativeZonePresence* response);
}
namespace i
{
/// <summary>
/// Returns a string from a NativeNameValue pointer. k.StringHandler also returns a string, but from
/// a NativeStringValue pointer, so the two are not interchangeable.
/// </summary>
internal unsafe delegate System.String GetNameHandler(NativeStandard.NativeNameValue* value);
}
namespace j
{
/// <summary>
/// j and n both declare FeatureDescrHandler with the same signature over a feature_descr pointer,
/// as two distinct types.
/// </summary>
internal unsafe delegate garlanix.hidppio.FeatureDescr FeatureDescrHandler(garlanix.hidppio.feature_descr* descr);
}
namespace k
{
internal delegate System.Int32 IntHandler(System.Byte value);
}
namespace k
{
internal unsafe delegate System.String StringHandler(NativeStandard.NativeStringValue* value);
}
namespace m
{
/// <summary>
/// Both m.DPIRangesHandler and v.DPIListHandler return DPIRanges. They read a feature_2202
/// sensor_dpi_ranges pointer and a NativeDpiList pointer respectively.
/// </summary>
internal unsafe delegate garlanix.hidppio.DPIRanges DPIRangesHandler(garlanix.hidppio.feature_2202.sensor_dpi_ranges* dpi_ranges);
}
namespace m
{
internal delegate System.Int32 IntHandler(System.Byte value);
}
namespace m
{
/// <summary>
/// The parameter is not a pointer, so unlike DPIRangesHandler this delegate needs no unsafe context
/// to invoke.
/// </summary>
internal delegate garlanix.hidppio.SensorCapabilities SensorCapabilitiesHandler(garlanix.hidppio.feature_2202.sensor_capabilities value);
}
namespace m
{
/// <summary>
/// m.SensorDPIHandler and v.SensorDPIHandler share a name and a DPIResolution result, but they read
/// feature_2202 sensor_dpi_parameters and feature_2201 sensor_resolution respectively.
/// </summary>
internal delegate garlanix.hidppio.DPIResolution SensorDPIHandler(garlanix.hidppio.feature_2202.sensor_dpi_parameters value);
}
namespace n
{
internal unsafe delegate garlanix.hidppio.FeatureDescr FeatureDescrHandler(garlanix.hidppio.feature_descr* descr);
}
namespace o
{
/// <summary>
/// Takes a 16-bit unsigned value, so the input ranges from 0 to 65535, and returns ReportRates.
/// </summary>
internal delegate garlanix.hidppio.ReportRates ReportRatesHandler(System.UInt16 value);
}
namespace p
{
/// <summary>
/// Battery status and voltage info each come from their own centpp_feature_0104 record pointer, so
/// GetBatteryStatusHandler and GetVoltageInfoHandler cannot stand in for each other.
/// </summary>
internal unsafe delegate garlanix.hidppio.CentppFeature0104.BatteryStatus GetBatteryStatusHandler(garlanix.hidppio.centpp_feature_0104.battery_status* value);
}
namespace p
{
internal unsafe delegate garlanix.hidppio.CentppFeature0104.VoltageInfo GetVoltageInfoHandler(garlanix.hidppio.centpp_feature_0104.voltage_info* value);
}
namespace q
{
/// <summary>
/// Reads NativeCentppDeviceInfo and returns the CentppFeature0620 DeviceInfo. RGBZoneInfoHandler
/// beside it reads a separate NativeRgbZoneInfo record.
/// </summary>
internal unsafe delegate garlanix.hidppio.CentppFeature0620.DeviceInfo DeviceInfoHandler(NativeStandard.NativeCentppDeviceInfo* response);
}
namespace q
{
internal unsafe delegate garlanix.hidppio.CentppFeature0620.RGBZoneInfo RGBZoneInfoHandler(NativeStandard.NativeRgbZoneInfo* response);
}
namespace q
{
internal unsafe delegate garlanix.hidppio.types.ZonePresence ZonePresenceHandler(NativeStandard.NativeZonePresence* response);
}
namespace s
{
internal delegate System.Int32 IntHandler(System.Byte value);
}
namespace u
{
/// <summary>
/// Reads NativeDevice0635Info and returns the CentppFeature0635 DeviceInfo, next to u's own
/// ZonePresenceHandler.
/// </summary>
internal unsafe delegate garlanix.hidppio.CentppFeature0635.DeviceInfo DeviceInfoHandler(NativeStandard.NativeDevice0635Info* response);
}
namespace u
{
internal unsafe delegate garlanix.hidppio.types.ZonePresence ZonePresenceHandler(NativeStandard.NativeZonePresence* response);
}
namespace v
{
internal unsafe delegate garlanix.hidppio.DPIRanges DPIListHandler(NativeStandard.NativeDpiList* value);
}
namespace v
{
internal delegate System.Int32 IntHandler(System.Byte value);
}
namespace v
{
internal delegate garlanix.hidppio.DPIResolution SensorDPIHandler(garlanix.hidppio.feature_2201.sensor_resolution value);
}
namespace w
{
/// <summary>
/// Reads NativeDevice8071Info and returns the Feature8071 DeviceInfo. The other w handlers also
/// return Feature8071 types or bytes.
/// </summary>
internal unsafe delegate garlanix.hidppio.Feature8071.DeviceInfo DeviceInfoHandler(NativeStandard.NativeDevice8071Info* response);
}
namespace w
{
internal unsafe delegate garlanix.hidppio.Feature8071.EffectInfo EffectInfoHandler(NativeStandard.NativeEffectInfo* response);
}
namespace w
{
/// <summary>
/// Maps one byte, named response_code, to another byte. With no pointer parameter it needs no
/// unsafe context.
/// </summary>
internal delegate System.Byte LEDBinInfoHandler(System.Byte response_code);
}
namespace w
{
internal delegate System.Byte NVConfigHandler(System.Byte response_code);
}
namespace w
{
/// <summary>
/// Reads a NativeOnboardEffectInfo pointer and returns Feature8071.OnboardEffectInfo. As with every
/// pointer handler here, the record must stay valid for the whole call.
/// </summary>
internal unsafe delegate garlanix.hidppio.Feature8071.OnboardEffectInfo OnboardEffectInfoHandler(NativeStandard.NativeOnboardEffectInfo* response);
}
