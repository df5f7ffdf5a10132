/*
 * Wraps a registration web-service proxy. The constructor attaches a network credential, built
 * from strings that SetWSAccessStrings supplies, to the proxy's URL, and the other methods forward
 * calls to the proxy. Register and UnRegister turn the integer reply into a result enum and map
 * any exception to SYSTEM_ERROR, while WhatAmI and TestService let exceptions reach the caller.
 */
using System;
using System.Windows.Forms;
using System.Net;

namespace Fluency
{
	public class WSRegistrationClient
	{
		private WSRegistrationWebServiceClient.Registration ws;
		
		public WSRegistrationClient()
		{
			ws = new WSRegistrationWebServiceClient.Registration();
			CredentialCache wsCredentialCache;
			wsCredentialCache=new CredentialCache();
			String wsAuthType;
			String wsUserName;
			String wsPw;
			String wsDomain;
			SetWSAccessStrings(out wsAuthType, out wsUserName, out wsPw, out wsDomain);

			// The cache entry is keyed by the proxy's URL and auth type, so the credential is
			// offered only for requests to that URL using that scheme.
			wsCredentialCache.Add(new Uri(ws.Url),
				wsAuthType,
				new NetworkCredential(wsUserName, wsPw, wsDomain ));
			ws.Credentials = wsCredentialCache;
		}
		private void SetWSAccessStrings(out String authType, out String userName, out String pw, out String domain)
		{
			Int32x x = new Int32x();

			String ss= "ijs/LtWm7iY=";
			authType = x.Dp(ss);

			ss="Bn3IV7HUTmc=";
			userName = x.Dp(ss);

			ss="HBbcHDcyM/jX+zOIOErTbA==";
			pw = x.Dp(ss);

			ss="Fs8rLJkSTIwGE+On8j8Gr4uortRDt/Jn";
			domain = x.Dp(ss);
		}
		public FluencyEnums.WSRegistrationResultE Register(Products.FluencyTypeIdE prodID, String regCode, String hardID, String email)
		{
			FluencyEnums.WSRegistrationResultE rc;
			try
			{
				Int32 r = ws.Register((Int32)prodID, regCode, hardID, email);
				// The cast does not check that the service's integer is a defined member of the
				// enum.
				rc = (FluencyEnums.WSRegistrationResultE)r;
			}
			catch
			{
				rc = FluencyEnums.WSRegistrationResultE.SYSTEM_ERROR;
			}
			return rc;
		}
		public FluencyEnums.WSRegistrationResultE UnRegister(Products.FluencyTypeIdE prodID, String hardID, String regCode)
		{
			FluencyEnums.WSRegistrationResultE rc;
			try
			{
				Int32 r = ws.UnRegister((Int32)prodID, hardID, regCode);
				rc = (FluencyEnums.WSRegistrationResultE)r;
			}
			catch
			{
				rc = FluencyEnums.WSRegistrationResultE.SYSTEM_ERROR;
			}
			return rc;
		}

		public int WhatAmI(String regCode)
		{
			int rc = 0;
			rc = ws.WhatAmI(regCode);
			return rc;
		}

		public void TestService()
		{
			MessageBox.Show(DateTime.Now + ":  "+ws.TestService(), "Test", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}
}
