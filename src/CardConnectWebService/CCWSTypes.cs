// The message and data types of the CardConnectWebService reference, shaped as the WCF
// generator writes them: each message wraps its parts in the service's namespace, and its parts
// are unqualified elements. A type whose members nothing reads is left empty.
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Card_Connect.CardConnectWebService
{
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[DebuggerStepThrough]
	[MessageContract(WrapperName = "authTxn", WrapperNamespace = "http://soapv1.ws.cconnect.pps/", IsWrapped = true)]
	public class authTxn1
	{
		[MessageBodyMember(Namespace = "", Order = 0)]
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string UserPass;

		[MessageBodyMember(Namespace = "", Order = 1)]
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public txnRequest TxnRequest;
	}

	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[DebuggerStepThrough]
	[MessageContract(WrapperName = "inquireTxn", WrapperNamespace = "http://soapv1.ws.cconnect.pps/", IsWrapped = true)]
	public class inquireTxn1
	{
		[MessageBodyMember(Namespace = "", Order = 0)]
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string UserPass;

		[MessageBodyMember(Namespace = "", Order = 1)]
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public txnUpdate TxnUpdate;
	}

	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[DebuggerStepThrough]
	[MessageContract(WrapperName = "settlestatTxn", WrapperNamespace = "http://soapv1.ws.cconnect.pps/", IsWrapped = true)]
	public class settlestatTxn1
	{
		[MessageBodyMember(Namespace = "", Order = 0)]
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string UserPass;

		[MessageBodyMember(Namespace = "", Order = 1)]
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string merchid;

		[MessageBodyMember(Namespace = "", Order = 2)]
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string date;

		[MessageBodyMember(Namespace = "", Order = 3)]
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string batchid;
	}

	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[DebuggerStepThrough]
	[MessageContract(WrapperName = "closeBatch", WrapperNamespace = "http://soapv1.ws.cconnect.pps/", IsWrapped = true)]
	public class closeBatch1
	{
		[MessageBodyMember(Namespace = "", Order = 0)]
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string UserPass;

		[MessageBodyMember(Namespace = "", Order = 1)]
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string batchid;

		[MessageBodyMember(Namespace = "", Order = 2)]
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string merchid;

		[MessageBodyMember(Namespace = "", Order = 3)]
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string sourceBatch;
	}

	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[DebuggerStepThrough]
	[MessageContract(WrapperName = "refundTxn", WrapperNamespace = "http://soapv1.ws.cconnect.pps/", IsWrapped = true)]
	public class refundTxn1
	{
		[MessageBodyMember(Namespace = "", Order = 0)]
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string UserPass;

		[MessageBodyMember(Namespace = "", Order = 1)]
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public txnUpdate TxnUpdate;
	}

	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[DebuggerStepThrough]
	[MessageContract(WrapperName = "deleteProfile", WrapperNamespace = "http://soapv1.ws.cconnect.pps/", IsWrapped = true)]
	public class deleteProfile1
	{
		[MessageBodyMember(Namespace = "", Order = 0)]
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string UserPass;

		[MessageBodyMember(Namespace = "", Order = 1)]
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string profile;

		[MessageBodyMember(Namespace = "", Order = 2)]
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string merchid;
	}

	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[DebuggerStepThrough]
	[MessageContract(WrapperName = "addProfile", WrapperNamespace = "http://soapv1.ws.cconnect.pps/", IsWrapped = true)]
	public class addProfile1
	{
		[MessageBodyMember(Namespace = "", Order = 0)]
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string UserPass;

		[MessageBodyMember(Namespace = "", Order = 1)]
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public profileRequest ProfileUpdate;
	}

	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[DebuggerStepThrough]
	[MessageContract(WrapperName = "captureTxn", WrapperNamespace = "http://soapv1.ws.cconnect.pps/", IsWrapped = true)]
	public class captureTxn1
	{
		[MessageBodyMember(Namespace = "", Order = 0)]
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string UserPass;

		[MessageBodyMember(Namespace = "", Order = 1)]
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public txnUpdate TxnUpdate;
	}

	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[DebuggerStepThrough]
	[MessageContract(WrapperName = "depositTxn", WrapperNamespace = "http://soapv1.ws.cconnect.pps/", IsWrapped = true)]
	public class depositTxn1
	{
		[MessageBodyMember(Namespace = "", Order = 0)]
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string UserPass;

		[MessageBodyMember(Namespace = "", Order = 1)]
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string merchid;

		[MessageBodyMember(Namespace = "", Order = 2)]
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string date;
	}

	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[DebuggerStepThrough]
	[MessageContract(WrapperName = "fundingTxn", WrapperNamespace = "http://soapv1.ws.cconnect.pps/", IsWrapped = true)]
	public class fundingTxn1
	{
		[MessageBodyMember(Namespace = "", Order = 0)]
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string UserPass;

		[MessageBodyMember(Namespace = "", Order = 1)]
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string merchid;

		[MessageBodyMember(Namespace = "", Order = 2)]
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string date;
	}

	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[DebuggerStepThrough]
	[MessageContract(WrapperName = "getProfile", WrapperNamespace = "http://soapv1.ws.cconnect.pps/", IsWrapped = true)]
	public class getProfile1
	{
		[MessageBodyMember(Namespace = "", Order = 0)]
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string UserPass;

		[MessageBodyMember(Namespace = "", Order = 1)]
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string profileid;

		[MessageBodyMember(Namespace = "", Order = 2)]
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string merchid;
	}

	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[DebuggerStepThrough]
	[MessageContract(WrapperName = "voidTxn", WrapperNamespace = "http://soapv1.ws.cconnect.pps/", IsWrapped = true)]
	public class voidTxn1
	{
		[MessageBodyMember(Namespace = "", Order = 0)]
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string UserPass;

		[MessageBodyMember(Namespace = "", Order = 1)]
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public txnUpdate TxnUpdate;
	}

	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[DebuggerStepThrough]
	[MessageContract(WrapperName = "echo", WrapperNamespace = "http://soapv1.ws.cconnect.pps/", IsWrapped = true)]
	public class echo1
	{
		[MessageBodyMember(Namespace = "", Order = 0)]
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public string UserPass;
	}

	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[DebuggerStepThrough]
	[MessageContract(WrapperName = "authTxnResponse", WrapperNamespace = "http://soapv1.ws.cconnect.pps/", IsWrapped = true)]
	public class authTxnResponse1
	{
		[MessageBodyMember(Namespace = "", Order = 0)]
		[XmlElement("return", Form = XmlSchemaForm.Unqualified)]
		public txnResponse @return;
	}

	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[DebuggerStepThrough]
	[MessageContract(WrapperName = "inquireTxnResponse", WrapperNamespace = "http://soapv1.ws.cconnect.pps/", IsWrapped = true)]
	public class inquireTxnResponse1
	{
		[MessageBodyMember(Namespace = "", Order = 0)]
		[XmlElement("return", Form = XmlSchemaForm.Unqualified)]
		public txnResponse @return;
	}

	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[DebuggerStepThrough]
	[MessageContract(WrapperName = "settlestatTxnResponse", WrapperNamespace = "http://soapv1.ws.cconnect.pps/", IsWrapped = true)]
	public class settlestatTxnResponse
	{
		[MessageBodyMember(Namespace = "", Order = 0)]
		[XmlElement("return", Form = XmlSchemaForm.Unqualified)]
		public settleResp[] @return;
	}

	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[DebuggerStepThrough]
	[MessageContract(WrapperName = "closeBatchResponse", WrapperNamespace = "http://soapv1.ws.cconnect.pps/", IsWrapped = true)]
	public class closeBatchResponse1
	{
		[MessageBodyMember(Namespace = "", Order = 0)]
		[XmlElement("return", Form = XmlSchemaForm.Unqualified)]
		public batchResponse @return;
	}

	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[DebuggerStepThrough]
	[MessageContract(WrapperName = "refundTxnResponse", WrapperNamespace = "http://soapv1.ws.cconnect.pps/", IsWrapped = true)]
	public class refundTxnResponse1
	{
		[MessageBodyMember(Namespace = "", Order = 0)]
		[XmlElement("return", Form = XmlSchemaForm.Unqualified)]
		public txnResponse @return;
	}

	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[DebuggerStepThrough]
	[MessageContract(WrapperName = "deleteProfileResponse", WrapperNamespace = "http://soapv1.ws.cconnect.pps/", IsWrapped = true)]
	public class deleteProfileResponse1
	{
		[MessageBodyMember(Namespace = "", Order = 0)]
		[XmlElement("return", Form = XmlSchemaForm.Unqualified)]
		public profileResponse @return;
	}

	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[DebuggerStepThrough]
	[MessageContract(WrapperName = "addProfileResponse", WrapperNamespace = "http://soapv1.ws.cconnect.pps/", IsWrapped = true)]
	public class addProfileResponse1
	{
		[MessageBodyMember(Namespace = "", Order = 0)]
		[XmlElement("return", Form = XmlSchemaForm.Unqualified)]
		public profileResponse @return;
	}

	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[DebuggerStepThrough]
	[MessageContract(WrapperName = "captureTxnResponse", WrapperNamespace = "http://soapv1.ws.cconnect.pps/", IsWrapped = true)]
	public class captureTxnResponse1
	{
		[MessageBodyMember(Namespace = "", Order = 0)]
		[XmlElement("return", Form = XmlSchemaForm.Unqualified)]
		public txnResponse @return;
	}

	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[DebuggerStepThrough]
	[MessageContract(WrapperName = "depositTxnResponse", WrapperNamespace = "http://soapv1.ws.cconnect.pps/", IsWrapped = true)]
	public class depositTxnResponse
	{
		[MessageBodyMember(Namespace = "", Order = 0)]
		[XmlElement("return", Form = XmlSchemaForm.Unqualified)]
		public deposit[] @return;
	}

	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[DebuggerStepThrough]
	[MessageContract(WrapperName = "fundingTxnResponse", WrapperNamespace = "http://soapv1.ws.cconnect.pps/", IsWrapped = true)]
	public class fundingTxnResponse1
	{
		[MessageBodyMember(Namespace = "", Order = 0)]
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public fundingmaster fundingmaster;
	}

	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[DebuggerStepThrough]
	[MessageContract(WrapperName = "getProfileResponse", WrapperNamespace = "http://soapv1.ws.cconnect.pps/", IsWrapped = true)]
	public class getProfileResponse
	{
		[MessageBodyMember(Namespace = "", Order = 0)]
		[XmlElement("return", Form = XmlSchemaForm.Unqualified)]
		public profileResponse[] @return;
	}

	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[DebuggerStepThrough]
	[MessageContract(WrapperName = "voidTxnResponse", WrapperNamespace = "http://soapv1.ws.cconnect.pps/", IsWrapped = true)]
	public class voidTxnResponse1
	{
		[MessageBodyMember(Namespace = "", Order = 0)]
		[XmlElement("return", Form = XmlSchemaForm.Unqualified)]
		public txnResponse @return;
	}

	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[DebuggerStepThrough]
	[MessageContract(WrapperName = "echoResponse", WrapperNamespace = "http://soapv1.ws.cconnect.pps/", IsWrapped = true)]
	public class echoResponse1
	{
		[MessageBodyMember(Namespace = "", Order = 0)]
		[XmlElement("return", Form = XmlSchemaForm.Unqualified)]
		public string @return;
	}

	[GeneratedCode("System.Xml", "4.8.0.0")]
	[XmlType(Namespace = "http://soapv1.ws.cconnect.pps/")]
	public class txnRequest
	{
	}

	[GeneratedCode("System.Xml", "4.8.0.0")]
	[XmlType(Namespace = "http://soapv1.ws.cconnect.pps/")]
	public class txnResponse
	{
	}

	[GeneratedCode("System.Xml", "4.8.0.0")]
	[XmlType(Namespace = "http://soapv1.ws.cconnect.pps/")]
	public class txnUpdate
	{
	}

	[GeneratedCode("System.Xml", "4.8.0.0")]
	[XmlType(Namespace = "http://soapv1.ws.cconnect.pps/")]
	public class profileRequest
	{
	}

	[GeneratedCode("System.Xml", "4.8.0.0")]
	[XmlType(Namespace = "http://soapv1.ws.cconnect.pps/")]
	public class profileResponse
	{
	}

	[GeneratedCode("System.Xml", "4.8.0.0")]
	[XmlType(Namespace = "http://soapv1.ws.cconnect.pps/")]
	public class settleResp
	{
	}

	[GeneratedCode("System.Xml", "4.8.0.0")]
	[XmlType(Namespace = "http://soapv1.ws.cconnect.pps/")]
	public class batchResponse
	{
	}

	[GeneratedCode("System.Xml", "4.8.0.0")]
	[XmlType(Namespace = "http://soapv1.ws.cconnect.pps/")]
	public class deposit
	{
	}

	[GeneratedCode("System.Xml", "4.8.0.0")]
	[XmlType(Namespace = "http://soapv1.ws.cconnect.pps/")]
	public class fundingmaster
	{
	}

	[GeneratedCode("System.Xml", "4.8.0.0")]
	[XmlType(Namespace = "http://soapv1.ws.cconnect.pps/")]
	public class echoResponse
	{
	}

	[GeneratedCode("System.Xml", "4.8.0.0")]
	[XmlType(Namespace = "http://soapv1.ws.cconnect.pps/")]
	public class echo
	{
	}

	[GeneratedCode("System.Xml", "4.8.0.0")]
	[XmlType(Namespace = "http://soapv1.ws.cconnect.pps/")]
	public class voidTxnResponse
	{
	}

	[GeneratedCode("System.Xml", "4.8.0.0")]
	[XmlType(Namespace = "http://soapv1.ws.cconnect.pps/")]
	public class voidTxn
	{
	}

	[GeneratedCode("System.Xml", "4.8.0.0")]
	[XmlType(Namespace = "http://soapv1.ws.cconnect.pps/")]
	public class getProfile
	{
	}

	[GeneratedCode("System.Xml", "4.8.0.0")]
	[XmlType(Namespace = "http://soapv1.ws.cconnect.pps/")]
	public class fundingTxnResponse
	{
	}

	[GeneratedCode("System.Xml", "4.8.0.0")]
	[XmlType(Namespace = "http://soapv1.ws.cconnect.pps/")]
	public class fundingTxn
	{
	}

	[GeneratedCode("System.Xml", "4.8.0.0")]
	[XmlType(Namespace = "http://soapv1.ws.cconnect.pps/")]
	public class depositTxn
	{
	}

	[GeneratedCode("System.Xml", "4.8.0.0")]
	[XmlType(Namespace = "http://soapv1.ws.cconnect.pps/")]
	public class captureTxnResponse
	{
	}

	[GeneratedCode("System.Xml", "4.8.0.0")]
	[XmlType(Namespace = "http://soapv1.ws.cconnect.pps/")]
	public class captureTxn
	{
	}

	[GeneratedCode("System.Xml", "4.8.0.0")]
	[XmlType(Namespace = "http://soapv1.ws.cconnect.pps/")]
	public class addProfileResponse
	{
	}

	[GeneratedCode("System.Xml", "4.8.0.0")]
	[XmlType(Namespace = "http://soapv1.ws.cconnect.pps/")]
	public class addProfile
	{
	}

	[GeneratedCode("System.Xml", "4.8.0.0")]
	[XmlType(Namespace = "http://soapv1.ws.cconnect.pps/")]
	public class deleteProfileResponse
	{
	}

	[GeneratedCode("System.Xml", "4.8.0.0")]
	[XmlType(Namespace = "http://soapv1.ws.cconnect.pps/")]
	public class deleteProfile
	{
	}

	[GeneratedCode("System.Xml", "4.8.0.0")]
	[XmlType(Namespace = "http://soapv1.ws.cconnect.pps/")]
	public class refundTxnResponse
	{
	}

	[GeneratedCode("System.Xml", "4.8.0.0")]
	[XmlType(Namespace = "http://soapv1.ws.cconnect.pps/")]
	public class refundTxn
	{
	}

	[GeneratedCode("System.Xml", "4.8.0.0")]
	[XmlType(Namespace = "http://soapv1.ws.cconnect.pps/")]
	public class closeBatchResponse
	{
	}

	[GeneratedCode("System.Xml", "4.8.0.0")]
	[XmlType(Namespace = "http://soapv1.ws.cconnect.pps/")]
	public class closeBatch
	{
	}

	[GeneratedCode("System.Xml", "4.8.0.0")]
	[XmlType(Namespace = "http://soapv1.ws.cconnect.pps/")]
	public class settlestatTxn
	{
	}

	[GeneratedCode("System.Xml", "4.8.0.0")]
	[XmlType(Namespace = "http://soapv1.ws.cconnect.pps/")]
	public class inquireTxnResponse
	{
	}

	[GeneratedCode("System.Xml", "4.8.0.0")]
	[XmlType(Namespace = "http://soapv1.ws.cconnect.pps/")]
	public class inquireTxn
	{
	}

	[GeneratedCode("System.Xml", "4.8.0.0")]
	[XmlType(Namespace = "http://soapv1.ws.cconnect.pps/")]
	public class authTxnResponse
	{
	}

	[GeneratedCode("System.Xml", "4.8.0.0")]
	[XmlType(Namespace = "http://soapv1.ws.cconnect.pps/")]
	public class authTxn
	{
	}
}
