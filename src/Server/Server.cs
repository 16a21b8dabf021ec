/*
 * Reads the quota management type from appSettings and logs both the call and its result.
 */
using System;
using System.Configuration;
using Mivolix.PrintAdmin.Common.Logger;
using Mivolix.PrintAdmin.Server.Model;

namespace Mivolix.PrintAdmin.Server
{
	public class Server
	{
		public QuotaManagementType GetQuotaManagementType()
		{
			DebugLog.Write();
			// The setting must match a member name exactly, such as "PageUnit"; otherwise
			// Enum.Parse throws.
			var result = Enum.Parse<QuotaManagementType>(ConfigurationManager.AppSettings["QuotaManagementType"]);
			DebugLog.Write(result);
			return result;
		}
	}
}
