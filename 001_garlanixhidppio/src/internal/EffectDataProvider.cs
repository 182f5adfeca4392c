/*
 * Holds a native lambda pointer. GetEffectData invokes it via Module1 and keeps this provider
 * reachable until the call has returned.
 */
using System;
using garlanix.hidppio;

namespace garlanix.hidppio.@internal
{
	internal class EffectDataProvider : garlanix.hidppio.@internal.Disposable
	{
		private unsafe garlanix.hidppio.ao.__l2.EffectDataLambda* m_lambda;
		public unsafe garlanix.hidppio.Feature8070.EffectData GetEffectData()
		{
			var result = Module1.InvokeEffectDataLambda(m_lambda);
			GC.KeepAlive(this);
			return result;
		}
	}

}
