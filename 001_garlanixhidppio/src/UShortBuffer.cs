/*
 * Defines FeatureRecord, an opaque fixed-size value type whose nested enums hold report-rate
 * codes, and UShortBuffer, a wrapper over a ushort array that can be indexed, counted, enumerated
 * and copied. The array-taking constructor keeps the caller's array, so writes through the indexer
 * are seen by the caller. Clone and ToArray return independent copies.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace garlanix.hidppio
{
	/// <summary>
	/// Size fixes the struct at 496 bytes, though only one long field is declared; the layout
	/// reserves the rest.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 496)]
	[NativeCppClass, UnsafeValueType]
	public struct FeatureRecord
	{
		private long storage;
		/// <summary>
		/// Native report rate values, the same as ReportRate.
		/// </summary>
		public enum REPORT_RATE : byte
		{
			/// <summary>
			/// Each value equals the report interval in milliseconds, so 4 means one report every 4
			/// ms.
			/// </summary>
			REPORT_RATE_1_MS = 1,
			REPORT_RATE_2_MS = 2,
			REPORT_RATE_4_MS = 4,
			REPORT_RATE_8_MS = 8,
			REPORT_RATE_INVALID = 0xFF
		}
		/// <summary>
		/// Native extended report rate values, the same as ReportRateExtended.
		/// </summary>
		public enum REPORT_RATE_EXT : byte
		{
			/// <summary>
			/// These codes run opposite to the interval: 0 is 8 ms and each step halves it, so 4 is
			/// 500 µs and 6 is 125 µs.
			/// </summary>
			REPORT_RATE_EXT_8_MS = 0,
			REPORT_RATE_EXT_4_MS = 1,
			REPORT_RATE_EXT_2_MS = 2,
			REPORT_RATE_EXT_1_MS = 3,
			REPORT_RATE_EXT_500_US = 4,
			REPORT_RATE_EXT_250_US = 5,
			REPORT_RATE_EXT_125_US = 6,
			REPORT_RATE_EXT_INVALID = 0xFF
		}
		[StructLayout(LayoutKind.Sequential, Size = 16)]
		[CLSCompliant(false), NativeCppClass]
		public struct color
		{
			private long storage;
			[SpecialName]
			public static unsafe void Initialize (FeatureRecord.color* target)
			{
			}
		}
		[StructLayout(LayoutKind.Sequential, Size = 128)]
		[CLSCompliant(false), NativeCppClass, UnsafeValueType]
		public struct active_profile_resolution_change
		{
			private long storage;
		}
		[StructLayout(LayoutKind.Sequential, Size = 24)]
		[NativeCppClass, CLSCompliant(false)]
		public struct onboard_macro
		{
			private long storage;
		}
		[StructLayout(LayoutKind.Sequential, Size = 16)]
		[NativeCppClass, CLSCompliant(false)]
		public struct onboard_profile_directory_entry
		{
			private long storage;
		}
		[StructLayout(LayoutKind.Sequential, Size = 24)]
		[CLSCompliant(false), NativeCppClass]
		public struct onboard_profiles_info
		{
			private long storage;
		}
		[StructLayout(LayoutKind.Sequential, Size = 128)]
		[NativeCppClass, UnsafeValueType, CLSCompliant(false)]
		public struct profile_activation
		{
			private long storage;
		}
	}
	public class UShortBuffer : IEnumerable<ushort>
	{
		private ushort[] m_internal_array;
		/// <summary>
		/// There is no bounds check here, so an index outside 0 to Count() - 1 makes the array
		/// throw IndexOutOfRangeException.
		/// </summary>
		public ushort this[int index] {
			get {
				return m_internal_array[index];
			}
			set {
				m_internal_array[index] = value;
			}
		}
		public virtual int Count ()
		{
			return m_internal_array.Length;
		}
		public virtual IEnumerator<ushort> GetEnumerator ()
		{
			var enumerator = ((IEnumerable<ushort>)m_internal_array).GetEnumerator ();
			GC.KeepAlive (this);
			return enumerator;
		}
		/// <summary>
		/// Non-generic enumeration goes through this virtual call to GetEnumerator, so a subclass
		/// that overrides GetEnumerator changes both paths.
		/// </summary>
		internal virtual IEnumerator GetNonGenericEnumerator ()
		{
			return GetEnumerator ();
		}
		IEnumerator System.Collections.IEnumerable.GetEnumerator ()
		{
			return GetNonGenericEnumerator ();
		}
		public virtual UShortBuffer Clone ()
		{
			var destinationArray = new ushort[m_internal_array.Length];
			// Array.Copy copies the values into new storage, so the clone and this buffer can
			// change independently.
			Array.Copy(m_internal_array, 0, destinationArray, 0, destinationArray.Length);
			return new UShortBuffer (destinationArray);
		}
		public virtual ushort[] ToArray ()
		{
			var copy = (ushort[])m_internal_array.Clone ();
			GC.KeepAlive (this);
			return copy;
		}
		public UShortBuffer (ushort[] array)
		{
			m_internal_array = array;
		}
		public UShortBuffer (int size)
		{
			// The new array starts zero-filled, and a negative size throws OverflowException.
			m_internal_array = new ushort[size];
		}
	}
}
