namespace Business.Services
{
	using System.Runtime.InteropServices;
	using System;
	using System.Collections.Generic;
	using System.IO;

	/// <summary>
	/// creates an e-mail
	/// </summary>
	public class EmailService
	{
		const int MAPI_LOGON_UI = 0x00000001;
		const int MAPI_DIALOG = 0x00000008;
		const int maxAttachments = 20; // Outlook Express likes the maximum 20 attachments 

		/// <summary>
		/// holds of the attachments to the e-mail
		/// </summary>
		private List<string> attachments = new List<string>();
		private int lastError;

		/// <summary>
		/// holds the SendMail function of the winAPI
		/// </summary>
		[DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
		static extern int MAPISendMail(IntPtr sess, IntPtr hwnd, MapiMessage message, int flg, int rsv);

		/// <summary>
		/// holds the message structure for SendMail winAPI
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class MapiMessage
		{
			public int reserved { get; set; }
			/// <summary>
			/// holds the subject
			/// </summary>
			public string subject { get; set; }
			/// <summary>
			/// holds the text
			/// </summary>
			public string noteText { get; set; }
			public string messageType { get; set; }
			public string dateReceived { get; set; }
			public string conversationID { get; set; }
			public int flags { get; set; }
			public IntPtr originator { get; set; }
			public int recipCount { get; set; }
			/// <summary>
			/// pinter to the message's recipiants
			/// </summary>
			public IntPtr recips { get; set; }
			/// <summary>
			/// fileCount
			/// </summary>
			public int fileCount { get; set; }
			/// <summary>
			/// pointer to the message's attachements.
			/// </summary>
			public IntPtr files { get; set; }
		}

		/// <summary>
		/// holds the file descriptor structure for SendMail winAPI
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class MapiFileDesc
		{
			public int reserved { get; set; }
			public int flags { get; set; }
			public int position { get; set; }
			/// <summary>
			/// holds the path
			/// </summary>
			public string path { get; set; }
			/// <summary>
			/// holds the file name
			/// </summary>
			public string name { get; set; }
			public IntPtr type { get; set; }
		}

		/// <summary>
		/// holds the MAPI-Recipient structure
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public class MapiRecipDesc
		{
			public int reserved { get; set; }
			public int recipClass { get; set; }
			/// <summary>
			/// holds the name
			/// </summary>
			public string name { get; set; }
			/// <summary>
			/// holds the address
			/// </summary>
			public string address { get; set; }
			public int eIDSize { get; set; }
			public IntPtr entryID { get; set; }
		}

		/// <summary>
		/// adds an attachements to an e-mail
		/// </summary>
		/// <param name="strAttachmentFileName"></param>
		public void AddAttachment(string strAttachmentFileName)
		{
			attachments.Add(strAttachmentFileName);
		}

		/// <summary>
		/// sends the mail via the default mail client
		/// </summary>
		/// <param name="strSubject"></param>
		/// <param name="strBody"></param>
		/// <returns></returns>
		public int SendMail(string strSubject, string strBody)
		{
			MapiMessage msg = new MapiMessage();
			msg.subject = strSubject;
			msg.noteText = strBody;

			msg.recips = IntPtr.Zero;

			// attachments
			int fileCount;
			msg.files = GetAttachments(out fileCount);
			msg.fileCount = fileCount;

			lastError = MAPISendMail(new IntPtr(0), new IntPtr(0), msg, MAPI_LOGON_UI | MAPI_DIALOG, 0);
			int error = lastError; // Cleanup resets lastError

			Cleanup(msg);
			return error;
		}

		/// <summary>
		/// returns the attachemnts of the e-mail
		/// </summary>
		/// <param name="fileCount"></param>
		/// <returns></returns>
		private IntPtr GetAttachments(out int fileCount)
		{
			fileCount = 0;
			if (attachments == null)
				return IntPtr.Zero;

			if ((attachments.Count <= 0) || (attachments.Count > maxAttachments))
				return IntPtr.Zero;

			int size = Marshal.SizeOf(typeof(MapiFileDesc));
			IntPtr intPtrAttachments = Marshal.AllocHGlobal(attachments.Count * size);

			MapiFileDesc mapiFileDesc = new MapiFileDesc();
			mapiFileDesc.position = -1;
			long intPtr = (long)intPtrAttachments;

			foreach (String strAttachment in attachments)
			{
				mapiFileDesc.name = Path.GetFileName(strAttachment);
				mapiFileDesc.path = strAttachment;
				Marshal.StructureToPtr(mapiFileDesc, (IntPtr)intPtr, false);
				intPtr += size;
			}

			fileCount = attachments.Count;
			return intPtrAttachments;
		}

		/// <summary>
		/// clean up the e-mail
		/// </summary>
		/// <param name="msg"></param>
		private void Cleanup(MapiMessage msg)
		{
			int size = Marshal.SizeOf(typeof(MapiRecipDesc));
			long intPtr = 0;

			if (msg.recips != IntPtr.Zero)
			{
				intPtr = (long)msg.recips;
				for (int i = 0; i < msg.recipCount; i++)
				{
					Marshal.DestroyStructure((IntPtr)intPtr, typeof(MapiRecipDesc));
					intPtr += size;
				}
				Marshal.FreeHGlobal(msg.recips);
			}

			if (msg.files != IntPtr.Zero)
			{
				size = Marshal.SizeOf(typeof(MapiFileDesc));

				intPtr = (long)msg.files;
				for (int i = 0; i < msg.fileCount; i++)
				{
					Marshal.DestroyStructure((IntPtr)intPtr, typeof(MapiFileDesc));
					intPtr += size;
				}
				Marshal.FreeHGlobal(msg.files);
			}
			attachments.Clear();
			lastError = 0;
		}
	}
}
