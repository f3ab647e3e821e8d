// Stand-in for Aspose.Email, a paid library that the package list marks not to use: only the
// members that the split dialog and NotesMailItems call. A message saves as Outlook .msg through
// MsgKit and as EMLX through MimeKit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using MimeKit;

namespace Aspose.Email
{
    /// <summary>An e-mail address; throws on an invalid one.</summary>
    public class MailAddress
    {
        public MailAddress(string address)
        {
            new System.Net.Mail.MailAddress(address);
        }
    }

    public enum MailMessageSaveType { EmlxFormat }

    public class SaveOptions
    {
        public static SaveOptions CreateSaveOptions(MailMessageSaveType saveType)
        {
            return new SaveOptions();
        }
    }
}

namespace Aspose.Email.Mapi
{
    public enum MapiRecipientType { MAPI_TO, MAPI_CC, MAPI_BCC }

    [Flags]
    public enum MapiMessageFlags { MSGFLAG_READ = 1 }

    public enum BodyContentType { Html, Rtf, Text }

    public class MapiRecipient
    {
        public string EmailAddress { get; set; }
        public string DisplayName { get; set; }
        internal MapiRecipientType RecipientType { get; set; }
    }

    public class MapiRecipientCollection : List<MapiRecipient>
    {
        public void Add(string emailAddress, string displayName, MapiRecipientType recipientType)
        {
            Add(new MapiRecipient { EmailAddress = emailAddress, DisplayName = displayName, RecipientType = recipientType });
        }
    }

    public class MapiAttachment
    {
        public string FileName { get; set; }
        public byte[] BinaryData { get; set; }

        public string Extension
        {
            get { return Path.GetExtension(FileName); }
        }
    }

    public class MapiAttachmentCollection : List<MapiAttachment>
    {
        public void Add(string fileName, byte[] data)
        {
            Add(new MapiAttachment { FileName = fileName, BinaryData = data });
        }
    }

    public class MapiMessage
    {
        public MapiMessage()
        {
            Recipients = new MapiRecipientCollection();
            Attachments = new MapiAttachmentCollection();
        }

        public string Subject { get; set; }
        public string SenderName { get; set; }
        public string SenderEmailAddress { get; set; }
        public string SenderSmtpAddress { get; set; }
        public string SentRepresentingName { get; set; }
        public string SentRepresentingEmailAddress { get; set; }
        public DateTime DeliveryTime { get; set; }
        public DateTime ClientSubmitTime { get; set; }
        public string InternetMessageId { get; set; }
        public MapiRecipientCollection Recipients { get; private set; }
        public MapiAttachmentCollection Attachments { get; private set; }
        public MapiMessageFlags Flags { get; private set; }
        public string Body { get; private set; }
        public string BodyHtml { get; private set; }
        public BodyContentType BodyType { get; private set; }

        public void SetMessageFlags(MapiMessageFlags flags)
        {
            Flags = flags;
        }

        public void SetBodyContent(string content, BodyContentType contentType)
        {
            BodyType = contentType;
            Body = content;
            BodyHtml = contentType == BodyContentType.Html ? content : null;
        }

        /// <summary>Saves an Outlook .msg file.</summary>
        public void Save(string path)
        {
            MsgKit.Sender sender = new MsgKit.Sender(SenderEmailAddress ?? "", SenderName ?? "");
            using (MsgKit.Email email = new MsgKit.Email(sender, Subject ?? ""))
            {
                foreach (MapiRecipient r in Recipients)
                {
                    if (r.RecipientType == MapiRecipientType.MAPI_CC) email.Recipients.AddCc(r.EmailAddress, r.DisplayName);
                    else if (r.RecipientType == MapiRecipientType.MAPI_BCC) email.Recipients.AddBcc(r.EmailAddress, r.DisplayName);
                    else email.Recipients.AddTo(r.EmailAddress, r.DisplayName);
                }
                if (BodyType == BodyContentType.Html) email.BodyHtml = Body;
                else if (BodyType == BodyContentType.Rtf) email.BodyRtf = Body;
                else email.BodyText = Body;
                foreach (MapiAttachment a in Attachments)
                {
                    email.Attachments.Add(new MemoryStream(a.BinaryData), a.FileName);
                }
                email.SentOn = ClientSubmitTime;
                email.ReceivedOn = DeliveryTime;
                email.InternetMessageId = InternetMessageId;
                email.Save(path);
            }
        }

        /// <summary>Saves EMLX: a first line holding the byte count, then the MIME text.</summary>
        public void Save(string path, SaveOptions options)
        {
            MimeMessage mime = new MimeMessage();
            mime.From.Add(new MimeKit.MailboxAddress(SenderName ?? "", SenderEmailAddress ?? ""));
            foreach (MapiRecipient r in Recipients)
            {
                MimeKit.MailboxAddress a = new MimeKit.MailboxAddress(r.DisplayName ?? "", r.EmailAddress ?? "");
                (r.RecipientType == MapiRecipientType.MAPI_CC ? mime.Cc : r.RecipientType == MapiRecipientType.MAPI_BCC ? mime.Bcc : mime.To).Add(a);
            }
            mime.Subject = Subject ?? "";
            mime.Date = ClientSubmitTime;
            if (InternetMessageId != null) mime.MessageId = InternetMessageId;
            BodyBuilder body = new BodyBuilder();
            if (BodyType == BodyContentType.Html) body.HtmlBody = Body; else body.TextBody = Body;
            foreach (MapiAttachment a in Attachments)
            {
                body.Attachments.Add(a.FileName, a.BinaryData);
            }
            mime.Body = body.ToMessageBody();
            MemoryStream ms = new MemoryStream();
            mime.WriteTo(ms);
            byte[] bytes = ms.ToArray();
            using (FileStream fs = File.Create(path))
            {
                byte[] head = Encoding.ASCII.GetBytes(bytes.Length + "\n");
                fs.Write(head, 0, head.Length);
                fs.Write(bytes, 0, bytes.Length);
            }
        }
    }
}

namespace Aspose.Email.Storage.Pst
{
    /// <summary>A type only.</summary>
    public class PersonalStorage { }

    /// <summary>No served package writes PST, so the folder keeps what is added in memory.</summary>
    public class FolderInfo
    {
        readonly List<Aspose.Email.Mapi.MapiMessage> messages = new List<Aspose.Email.Mapi.MapiMessage>();

        public void AddMessage(Aspose.Email.Mapi.MapiMessage message)
        {
            messages.Add(message);
        }
    }
}

namespace Aspose.Email.Storage.Mbox
{
    /// <summary>A type only.</summary>
    public class MboxStorageWriter { }
}
