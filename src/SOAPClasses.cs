/*
 * Defines the message types exchanged with the document server. Every request type derives from
 * getAction, so each call carries Login and CPassword, and every response type derives from
 * getActionResponse, whose only field is the jsonResponse string. All of these types carry
 * [Serializable] and a SoapType attribute with XmlNamespace "ns1". json_webservices is a data
 * contract whose member names map keys such as Result, Error_Msg, Collections and Sources, with
 * nested contracts for client, collection and source entries. Its SourceInfos.Source_Id is an int,
 * while its top-level Source_Id is a string.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Metadata;
using System.Runtime.Serialization;

namespace NorleVio
{
    /// <summary>
    /// Base of every request type; subclasses only add their own fields, so the credentials go with
    /// each of them.
    /// </summary>
    [Serializable]
    [SoapType(XmlNamespace = "ns1")]
    public class getAction
    {
        /// <summary>
        /// Both credentials are plain public string fields that the caller fills in.
        /// </summary>
        public string Login;
        public string CPassword;
    }

    /// <summary>
    /// Base of every response type. No response subclass adds a field, so a reply's content is
    /// always the single jsonResponse string.
    /// </summary>
    [Serializable]
    [SoapType(XmlNamespace = "ns1")]
    public class getActionResponse
    {
        /// <summary>
        /// Holds the whole reply body as one string.
        /// </summary>
        public string jsonResponse;
    }

    /// <summary>
    /// Adds no field, so a login request carries only the inherited credentials.
    /// </summary>
    [Serializable]
    [SoapType(XmlNamespace = "ns1")]
    public class login : getAction
    {
    }

    /// <summary>
    /// Like every response type here, it adds nothing beyond jsonResponse.
    /// </summary>
    [Serializable]
    [SoapType(XmlNamespace = "ns1")]
    public class loginResponse : getActionResponse
    {
    }

    /// <summary>
    /// The only request field beyond the credentials is Get_ConfigSets, held as a string.
    /// </summary>
    [Serializable]
    [SoapType(XmlNamespace = "ns1")]
    public class getRights : getAction
    {
        public string Get_ConfigSets;
    }

    [Serializable]
    [SoapType(XmlNamespace = "ns1")]
    public class getRightsResponse : getActionResponse
    {
    }

    /// <summary>
    /// A document upload names its target collection by Coll_Id and carries the document body as a
    /// string in Base64_Document, along with Filename, Hash, Folder, Source_Id, Indexation and
    /// Computer_Id.
    /// </summary>
    [Serializable]
    [SoapType(XmlNamespace = "ns1")]
    public class uploadDoc : getAction
    {
        public string Coll_Id;
        public string Base64_Document;
        public string Filename;
        public string Hash;
        public string Folder;
        public string Source_Id;
        public string Indexation;
        public string Computer_Id;
    }

    [Serializable]
    [SoapType(XmlNamespace = "ns1")]
    public class uploadDocResponse : getActionResponse
    {
    }

    /// <summary>
    /// Edits a source identified by Coll_Id and Source_Id, sending its new Source_Type_Id and
    /// Title.
    /// </summary>
    [Serializable]
    [SoapType(XmlNamespace = "ns1")]
    public class editSource : getAction
    {
        public string Coll_Id;
        public string Source_Id;
        public string Source_Type_Id;
        public string Title;
    }

    [Serializable]
    [SoapType(XmlNamespace = "ns1")]
    public class editSourceResponse : getActionResponse
    {
    }

    /// <summary>
    /// Names the source to delete by its collection id and source id alone.
    /// </summary>
    [Serializable]
    [SoapType(XmlNamespace = "ns1")]
    public class deleteSource : getAction
    {
        public string Coll_Id;
        public string Source_Id;
    }

    [Serializable]
    [SoapType(XmlNamespace = "ns1")]
    public class deleteSourceResponse : getActionResponse
    {
    }

    /// <summary>
    /// Besides the credentials, the only field this request sends is Source_Type_Id.
    /// </summary>
    [Serializable]
    [SoapType(XmlNamespace = "ns1")]
    public class getSources : getAction
    {
        public string Source_Type_Id;
    }

    [Serializable]
    [SoapType(XmlNamespace = "ns1")]
    public class getSourcesResponse : getActionResponse
    {
    }

	/// <remarks/>
	[System.Runtime.Serialization.DataContractAttribute()]
	public class json_webservices {

		/// <remarks/>
		[System.Runtime.Serialization.DataMemberAttribute(Name="Result")]
		public int Result;

		/// <remarks/>
		[System.Runtime.Serialization.DataMemberAttribute(Name="Cookie_Duration")]
		public string Cookie_Duration;
		
		/// <remarks/>
		[System.Runtime.Serialization.DataMemberAttribute(Name="Error_Msg")]
		public string Error_Msg;
		
		/// <remarks/>
		[System.Runtime.Serialization.DataMemberAttribute(Name="Client")]
		public ClientInfos Client;

		/// <remarks/>
		[System.Runtime.Serialization.DataMemberAttribute(Name="Upload_Id")]
		public string Upload_Id;

		/// <remarks/>
		[System.Runtime.Serialization.DataMemberAttribute(Name="Collections")]
		public IList<CollectionInfos> Collections;

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "Sources")]
        public IList<SourceInfos> Sources;

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "Source_Id")]
        public string Source_Id;

        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(Name = "Response")]
        public string Response;

        #region Inner classes

        /// <remarks/>
		[System.Runtime.Serialization.DataContractAttribute()]
		public class ClientInfos {

		    /// <remarks/>
			[System.Runtime.Serialization.DataMemberAttribute(Name="Collections_Ordonnees")]
			public IList<string> Collections_Ordonnees;
		}

		/// <remarks/>
		[System.Runtime.Serialization.DataContractAttribute()]
		public class CollectionInfos {

			/// <remarks/>
			[System.Runtime.Serialization.DataMemberAttribute(Name="Coll_Id")]
			public string Coll_Id;

			/// <remarks/>
			[System.Runtime.Serialization.DataMemberAttribute(Name="Label")]
			public string Label;
		}

        /// <remarks/>
        [System.Runtime.Serialization.DataContractAttribute()]
        public class SourceInfos
        {

            /// <remarks/>
            [System.Runtime.Serialization.DataMemberAttribute(Name = "Source_Id")]
            public int Source_Id;

            /// <remarks/>
            [System.Runtime.Serialization.DataMemberAttribute(Name = "User_Id")]
            public string User_Id;

            /// <remarks/>
            [System.Runtime.Serialization.DataMemberAttribute(Name = "Coll_Id")]
            public string Coll_Id;

            /// <remarks/>
            [System.Runtime.Serialization.DataMemberAttribute(Name = "Folder")]
            public string Folder;

            /// <remarks/>
            [System.Runtime.Serialization.DataMemberAttribute(Name = "Date_Dernier_Document")]
            public string Date_Dernier_Document;

            /// <remarks/>
            [System.Runtime.Serialization.DataMemberAttribute(Name = "Extensions")]
            public string Extensions;

            /// <remarks/>
            [System.Runtime.Serialization.DataMemberAttribute(Name = "Printer")]
            public string Printer;

            /// <remarks/>
            [System.Runtime.Serialization.DataMemberAttribute(Name = "Url_Client")]
            public string Url_Client;

            /// <remarks/>
            [System.Runtime.Serialization.DataMemberAttribute(Name = "User")]
            public string User;
        }

        #endregion Inner classes
    }
}
