using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.Threading.Tasks;

namespace Card_Connect.CardConnectWebService
{
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[DebuggerStepThrough]
	public class CCWSClient : ClientBase<CCWS>, CCWS
	{
		public CCWSClient()
		{
		}

		public CCWSClient(string endpointConfigurationName) : base(endpointConfigurationName)
		{
		}

		public CCWSClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress)
		{
		}

		public CCWSClient(string endpointConfigurationName, EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress)
		{
		}

		public CCWSClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		authTxnResponse1 CCWS.authTxn(authTxn1 request)
		{
			return base.Channel.authTxn(request);
		}

		public txnResponse authTxn(string UserPass, txnRequest TxnRequest)
		{
			authTxn1 request = new authTxn1();
			request.UserPass = UserPass;
			request.TxnRequest = TxnRequest;
			authTxnResponse1 authTxnResponse = ((CCWS)this).authTxn(request);
			return authTxnResponse.@return;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		Task<authTxnResponse1> CCWS.authTxnAsync(authTxn1 request)
		{
			return base.Channel.authTxnAsync(request);
		}

		public Task<authTxnResponse1> authTxnAsync(string UserPass, txnRequest TxnRequest)
		{
			authTxn1 request = new authTxn1();
			request.UserPass = UserPass;
			request.TxnRequest = TxnRequest;
			return ((CCWS)this).authTxnAsync(request);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		inquireTxnResponse1 CCWS.inquireTxn(inquireTxn1 request)
		{
			return base.Channel.inquireTxn(request);
		}

		public txnResponse inquireTxn(string UserPass, txnUpdate TxnUpdate)
		{
			inquireTxn1 request = new inquireTxn1();
			request.UserPass = UserPass;
			request.TxnUpdate = TxnUpdate;
			inquireTxnResponse1 inquireTxnResponse = ((CCWS)this).inquireTxn(request);
			return inquireTxnResponse.@return;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		Task<inquireTxnResponse1> CCWS.inquireTxnAsync(inquireTxn1 request)
		{
			return base.Channel.inquireTxnAsync(request);
		}

		public Task<inquireTxnResponse1> inquireTxnAsync(string UserPass, txnUpdate TxnUpdate)
		{
			inquireTxn1 request = new inquireTxn1();
			request.UserPass = UserPass;
			request.TxnUpdate = TxnUpdate;
			return ((CCWS)this).inquireTxnAsync(request);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		settlestatTxnResponse CCWS.settlestatTxn(settlestatTxn1 request)
		{
			return base.Channel.settlestatTxn(request);
		}

		public settleResp[] settlestatTxn(string UserPass, string merchid, string date, string batchid)
		{
			settlestatTxn1 request = new settlestatTxn1();
			request.UserPass = UserPass;
			request.merchid = merchid;
			request.date = date;
			request.batchid = batchid;
			settlestatTxnResponse settlestatTxnResponse = ((CCWS)this).settlestatTxn(request);
			return settlestatTxnResponse.@return;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		Task<settlestatTxnResponse> CCWS.settlestatTxnAsync(settlestatTxn1 request)
		{
			return base.Channel.settlestatTxnAsync(request);
		}

		public Task<settlestatTxnResponse> settlestatTxnAsync(string UserPass, string merchid, string date, string batchid)
		{
			settlestatTxn1 request = new settlestatTxn1();
			request.UserPass = UserPass;
			request.merchid = merchid;
			request.date = date;
			request.batchid = batchid;
			return ((CCWS)this).settlestatTxnAsync(request);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		closeBatchResponse1 CCWS.closeBatch(closeBatch1 request)
		{
			return base.Channel.closeBatch(request);
		}

		public batchResponse closeBatch(string UserPass, string batchid, string merchid, string sourceBatch)
		{
			closeBatch1 request = new closeBatch1();
			request.UserPass = UserPass;
			request.batchid = batchid;
			request.merchid = merchid;
			request.sourceBatch = sourceBatch;
			closeBatchResponse1 closeBatchResponse = ((CCWS)this).closeBatch(request);
			return closeBatchResponse.@return;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		Task<closeBatchResponse1> CCWS.closeBatchAsync(closeBatch1 request)
		{
			return base.Channel.closeBatchAsync(request);
		}

		public Task<closeBatchResponse1> closeBatchAsync(string UserPass, string batchid, string merchid, string sourceBatch)
		{
			closeBatch1 request = new closeBatch1();
			request.UserPass = UserPass;
			request.batchid = batchid;
			request.merchid = merchid;
			request.sourceBatch = sourceBatch;
			return ((CCWS)this).closeBatchAsync(request);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		refundTxnResponse1 CCWS.refundTxn(refundTxn1 request)
		{
			return base.Channel.refundTxn(request);
		}

		public txnResponse refundTxn(string UserPass, txnUpdate TxnUpdate)
		{
			refundTxn1 request = new refundTxn1();
			request.UserPass = UserPass;
			request.TxnUpdate = TxnUpdate;
			refundTxnResponse1 refundTxnResponse = ((CCWS)this).refundTxn(request);
			return refundTxnResponse.@return;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		Task<refundTxnResponse1> CCWS.refundTxnAsync(refundTxn1 request)
		{
			return base.Channel.refundTxnAsync(request);
		}

		public Task<refundTxnResponse1> refundTxnAsync(string UserPass, txnUpdate TxnUpdate)
		{
			refundTxn1 request = new refundTxn1();
			request.UserPass = UserPass;
			request.TxnUpdate = TxnUpdate;
			return ((CCWS)this).refundTxnAsync(request);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		deleteProfileResponse1 CCWS.deleteProfile(deleteProfile1 request)
		{
			return base.Channel.deleteProfile(request);
		}

		public profileResponse deleteProfile(string UserPass, string profile, string merchid)
		{
			deleteProfile1 request = new deleteProfile1();
			request.UserPass = UserPass;
			request.profile = profile;
			request.merchid = merchid;
			deleteProfileResponse1 deleteProfileResponse = ((CCWS)this).deleteProfile(request);
			return deleteProfileResponse.@return;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		Task<deleteProfileResponse1> CCWS.deleteProfileAsync(deleteProfile1 request)
		{
			return base.Channel.deleteProfileAsync(request);
		}

		public Task<deleteProfileResponse1> deleteProfileAsync(string UserPass, string profile, string merchid)
		{
			deleteProfile1 request = new deleteProfile1();
			request.UserPass = UserPass;
			request.profile = profile;
			request.merchid = merchid;
			return ((CCWS)this).deleteProfileAsync(request);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		addProfileResponse1 CCWS.addProfile(addProfile1 request)
		{
			return base.Channel.addProfile(request);
		}

		public profileResponse addProfile(string UserPass, profileRequest ProfileUpdate)
		{
			addProfile1 request = new addProfile1();
			request.UserPass = UserPass;
			request.ProfileUpdate = ProfileUpdate;
			addProfileResponse1 addProfileResponse = ((CCWS)this).addProfile(request);
			return addProfileResponse.@return;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		Task<addProfileResponse1> CCWS.addProfileAsync(addProfile1 request)
		{
			return base.Channel.addProfileAsync(request);
		}

		public Task<addProfileResponse1> addProfileAsync(string UserPass, profileRequest ProfileUpdate)
		{
			addProfile1 request = new addProfile1();
			request.UserPass = UserPass;
			request.ProfileUpdate = ProfileUpdate;
			return ((CCWS)this).addProfileAsync(request);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		captureTxnResponse1 CCWS.captureTxn(captureTxn1 request)
		{
			return base.Channel.captureTxn(request);
		}

		public txnResponse captureTxn(string UserPass, txnUpdate TxnUpdate)
		{
			captureTxn1 request = new captureTxn1();
			request.UserPass = UserPass;
			request.TxnUpdate = TxnUpdate;
			captureTxnResponse1 captureTxnResponse = ((CCWS)this).captureTxn(request);
			return captureTxnResponse.@return;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		Task<captureTxnResponse1> CCWS.captureTxnAsync(captureTxn1 request)
		{
			return base.Channel.captureTxnAsync(request);
		}

		public Task<captureTxnResponse1> captureTxnAsync(string UserPass, txnUpdate TxnUpdate)
		{
			captureTxn1 request = new captureTxn1();
			request.UserPass = UserPass;
			request.TxnUpdate = TxnUpdate;
			return ((CCWS)this).captureTxnAsync(request);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		depositTxnResponse CCWS.depositTxn(depositTxn1 request)
		{
			return base.Channel.depositTxn(request);
		}

		public deposit[] depositTxn(string UserPass, string merchid, string date)
		{
			depositTxn1 request = new depositTxn1();
			request.UserPass = UserPass;
			request.merchid = merchid;
			request.date = date;
			depositTxnResponse depositTxnResponse = ((CCWS)this).depositTxn(request);
			return depositTxnResponse.@return;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		Task<depositTxnResponse> CCWS.depositTxnAsync(depositTxn1 request)
		{
			return base.Channel.depositTxnAsync(request);
		}

		public Task<depositTxnResponse> depositTxnAsync(string UserPass, string merchid, string date)
		{
			depositTxn1 request = new depositTxn1();
			request.UserPass = UserPass;
			request.merchid = merchid;
			request.date = date;
			return ((CCWS)this).depositTxnAsync(request);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		fundingTxnResponse1 CCWS.fundingTxn(fundingTxn1 request)
		{
			return base.Channel.fundingTxn(request);
		}

		public fundingmaster fundingTxn(string UserPass, string merchid, string date)
		{
			fundingTxn1 request = new fundingTxn1();
			request.UserPass = UserPass;
			request.merchid = merchid;
			request.date = date;
			fundingTxnResponse1 fundingTxnResponse = ((CCWS)this).fundingTxn(request);
			return fundingTxnResponse.fundingmaster;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		Task<fundingTxnResponse1> CCWS.fundingTxnAsync(fundingTxn1 request)
		{
			return base.Channel.fundingTxnAsync(request);
		}

		public Task<fundingTxnResponse1> fundingTxnAsync(string UserPass, string merchid, string date)
		{
			fundingTxn1 request = new fundingTxn1();
			request.UserPass = UserPass;
			request.merchid = merchid;
			request.date = date;
			return ((CCWS)this).fundingTxnAsync(request);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		getProfileResponse CCWS.getProfile(getProfile1 request)
		{
			return base.Channel.getProfile(request);
		}

		public profileResponse[] getProfile(string UserPass, string profileid, string merchid)
		{
			getProfile1 request = new getProfile1();
			request.UserPass = UserPass;
			request.profileid = profileid;
			request.merchid = merchid;
			getProfileResponse getProfileResponse = ((CCWS)this).getProfile(request);
			return getProfileResponse.@return;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		Task<getProfileResponse> CCWS.getProfileAsync(getProfile1 request)
		{
			return base.Channel.getProfileAsync(request);
		}

		public Task<getProfileResponse> getProfileAsync(string UserPass, string profileid, string merchid)
		{
			getProfile1 request = new getProfile1();
			request.UserPass = UserPass;
			request.profileid = profileid;
			request.merchid = merchid;
			return ((CCWS)this).getProfileAsync(request);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		voidTxnResponse1 CCWS.voidTxn(voidTxn1 request)
		{
			return base.Channel.voidTxn(request);
		}

		public txnResponse voidTxn(string UserPass, txnUpdate TxnUpdate)
		{
			voidTxn1 request = new voidTxn1();
			request.UserPass = UserPass;
			request.TxnUpdate = TxnUpdate;
			voidTxnResponse1 voidTxnResponse = ((CCWS)this).voidTxn(request);
			return voidTxnResponse.@return;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		Task<voidTxnResponse1> CCWS.voidTxnAsync(voidTxn1 request)
		{
			return base.Channel.voidTxnAsync(request);
		}

		public Task<voidTxnResponse1> voidTxnAsync(string UserPass, txnUpdate TxnUpdate)
		{
			voidTxn1 request = new voidTxn1();
			request.UserPass = UserPass;
			request.TxnUpdate = TxnUpdate;
			return ((CCWS)this).voidTxnAsync(request);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		echoResponse1 CCWS.echo(echo1 request)
		{
			return base.Channel.echo(request);
		}

		public string echo(string UserPass)
		{
			echo1 request = new echo1();
			request.UserPass = UserPass;
			echoResponse1 echoResponse = ((CCWS)this).echo(request);
			return echoResponse.@return;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		Task<echoResponse1> CCWS.echoAsync(echo1 request)
		{
			return base.Channel.echoAsync(request);
		}

		public Task<echoResponse1> echoAsync(string UserPass)
		{
			echo1 request = new echo1();
			request.UserPass = UserPass;
			return ((CCWS)this).echoAsync(request);
		}
	}
}
