/*
 * Holds a native lambda pointer. GetColor runs it through Module1 and keeps this provider
 * reachable until the call returns.
 */
using System;
using garlanix.hidppio;

namespace garlanix.hidppio.@internal
{
	internal class ColorProvider : garlanix.hidppio.@internal.Disposable
	{
		private unsafe garlanix.hidppio.am.__l2.ColorLambda* m_lambda;
		public unsafe System.Drawing.Color GetColor()
		{
			var result = Module1.InvokeColorLambda(m_lambda);
			GC.KeepAlive(this);
			return result;
		}
	}

}
