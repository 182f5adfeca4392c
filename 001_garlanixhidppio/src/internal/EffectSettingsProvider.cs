/*
 * Holds a native lambda pointer. GetEffectSettings invokes it via Module1 and keeps this provider
 * reachable until the call has returned.
 */
using System;
using garlanix.hidppio;

namespace garlanix.hidppio.@internal
{
	internal class EffectSettingsProvider : garlanix.hidppio.@internal.Disposable
	{
		private unsafe garlanix.hidppio.ap.__l2.EffectSettingsLambda* m_lambda;
		public unsafe garlanix.hidppio.Feature8070.EffectSettings GetEffectSettings()
		{
			var result = Module1.InvokeEffectSettingsLambda(m_lambda);
			GC.KeepAlive(this);
			return result;
		}
	}

}
