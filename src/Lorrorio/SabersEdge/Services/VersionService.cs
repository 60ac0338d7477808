/*
 * Asks the backend whether this build must update. The request URL is built from the app version
 * id and the lowercased build target platform, so a platform named Android becomes android.
 */
using System;
using Lorrorio.Http;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Serialization;
using Lorrorio.Unity.BuildTools;
using UnityEngine;

namespace Lorrorio.SabersEdge.Services
{
	public class VersionService : BackendServiceBase, IVersionService
	{
		#region IVersionService Implementation
		void IVersionService.CheckVersion(Action<VersionServiceResult> onComplete)
		{
			var versionUrl = string.Format("{0}/version/{1}/platform/{2}", EndpointUrl, BuildInfo.AppVersionId, BuildInfo.AppBuildTargetPlatform.ToString().ToLower());
			
			// Sends the GET through CreateSecureRequest with the Thrift headers and an empty body,
			// not through SendSecureRequestWithTokenValidation with authenticated headers.
			this.CreateSecureRequest(versionUrl, HttpMethod.GET, BackendServiceBase.kThriftHeaders, new byte[] { }, response => {
				if (!response.Succeeded) {
					onComplete(VersionServiceResult.Error);
					return;
				}
				
				VersionResponse data = null;
				try {
					data = ThriftSerializer.Decode<VersionResponse>(response.ResponseData);
				}
				catch (DecodeFailedException) {
					onComplete(VersionServiceResult.Error);
					return;
				}

				// Transport and decode errors both yield Error; only a decoded response chooses
				// between MandatoryUpdate and UpToDate.
				if (data.Mandatory_update) {
					onComplete(VersionServiceResult.MandatoryUpdate);
				}
				else {
					onComplete(VersionServiceResult.UpToDate);
				}
			});
		}
		#endregion
	}
}
