/*
 * Holds a native lambda pointer. GetReportRates invokes it via Module1 and keeps this provider
 * reachable until the call returns.
 */
using System;
using garlanix.hidppio;

namespace garlanix.hidppio.@internal
{
	internal class ReportRatesProvider : garlanix.hidppio.@internal.Disposable
	{
		private unsafe garlanix.hidppio.ai.__l2.ReportRatesLambda* m_lambda;
		public unsafe garlanix.hidppio.ReportRates GetReportRates()
		{
			var result = Module1.InvokeReportRatesLambda(m_lambda);
			GC.KeepAlive(this);
			return result;
		}
	}

}
