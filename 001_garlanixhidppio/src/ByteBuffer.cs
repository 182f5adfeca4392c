/*
 * Wraps a byte array so it can be read and written by index, sized through Count and enumerated.
 * The array constructor shares the caller's array, so writes through either one reach the other,
 * while Clone copies the bytes into an array of its own.
 */
using System;
using System.Collections;
using System.Collections.Generic;
namespace garlanix.hidppio
{
	public class ByteBuffer : IEnumerable<byte>
	{
		private byte[] m_internal_array;
		public byte this[int index] {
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
		public virtual IEnumerator<byte> GetEnumerator ()
		{
			var enumerator = ((IEnumerable<byte>)m_internal_array).GetEnumerator ();
			GC.KeepAlive (this);
			return enumerator;
		}
		IEnumerator System.Collections.IEnumerable.GetEnumerator ()
		{
			return GetEnumerator ();
		}
		public virtual ByteBuffer Clone ()
		{
			// Clone gets a new array of the same length, so writes to the clone leave this buffer
			// and any array it wraps unchanged.
			var destinationArray = new byte[m_internal_array.Length];
			Array.Copy(m_internal_array, 0, destinationArray, 0, destinationArray.Length);
			return new ByteBuffer (destinationArray);
		}
		/// <summary>
		/// Wraps the given array without copying.
		/// </summary>
		public ByteBuffer (byte[] array)
		{
			m_internal_array = array;
		}
		public ByteBuffer (int size)
		{
			m_internal_array = new byte[size];
		}
	}
}
