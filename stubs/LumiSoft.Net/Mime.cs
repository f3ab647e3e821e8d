// Stand-in for LumiSoft.Net's LumiSoft.Net.Mime, which no registry here serves: only the members
// that the split dialog calls. Parsing and writing MIME are handed on to MimeKit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using MimeKit;

namespace LumiSoft.Net.Mime
{
    public enum MediaType_enum { Text_plain, Text_html, Multipart_mixed, Application_octet_stream }

    /// <summary>An entity without a disposition is inline.</summary>
    public enum ContentDisposition_enum { Inline, Attachment }

    public enum ContentTransferEncoding_enum { QuotedPrintable, Base64 }

    public class MailboxAddress
    {
        public MailboxAddress(string address) : this("", address)
        {
        }

        public MailboxAddress(string displayName, string address)
        {
            DisplayName = displayName;
            EmailAddress = address;
        }

        public string DisplayName { get; private set; }
        public string EmailAddress { get; private set; }
    }

    public class AddressList
    {
        readonly List<MailboxAddress> list = new List<MailboxAddress>();

        public void Add(MailboxAddress address)
        {
            list.Add(address);
        }

        public int Count
        {
            get { return list.Count; }
        }

        public MailboxAddress this[int index]
        {
            get { return list[index]; }
        }

        internal InternetAddressList ToMimeKit()
        {
            return new InternetAddressList(list.Select(a => (InternetAddress)new MimeKit.MailboxAddress((a.DisplayName ?? "").Trim(), (a.EmailAddress ?? "").Trim())));
        }

        internal static AddressList FromMimeKit(InternetAddressList addresses)
        {
            if (addresses.Count == 0)
            {
                return null;
            }
            AddressList result = new AddressList();
            foreach (MimeKit.MailboxAddress a in addresses.Mailboxes)
            {
                result.Add(new MailboxAddress(a.Name ?? "", a.Address));
            }
            return result;
        }
    }

    public class MimeEntityCollection : List<MimeEntity>
    {
        public MimeEntity Add()
        {
            MimeEntity entity = new MimeEntity();
            base.Add(entity);
            return entity;
        }
    }

    public class MimeEntity
    {
        public MimeEntity()
        {
            ChildEntities = new MimeEntityCollection();
        }

        public AddressList From { get; set; }
        public AddressList To { get; set; }
        public AddressList Cc { get; set; }
        public AddressList Bcc { get; set; }
        public string Subject { get; set; }
        public DateTime Date { get; set; }
        public MediaType_enum ContentType { get; set; }
        public ContentDisposition_enum ContentDisposition { get; set; }
        public ContentTransferEncoding_enum ContentTransferEncoding { get; set; }
        public string ContentDisposition_FileName { get; set; }
        public MimeEntityCollection ChildEntities { get; private set; }

        /// <summary>The decoded content; null when the entity has none.</summary>
        public byte[] Data { get; private set; }

        public string DataText
        {
            set { Data = System.Text.Encoding.UTF8.GetBytes(value); }
        }

        /// <summary>The content in the entity's transfer encoding.</summary>
        public byte[] DataEncoded
        {
            get
            {
                if (Data == null)
                {
                    return null;
                }
                MemoryStream encoded = new MemoryStream();
                using (MimeKit.IO.FilteredStream filtered = new MimeKit.IO.FilteredStream(encoded))
                {
                    filtered.Add(MimeKit.IO.Filters.EncoderFilter.Create(TransferEncoding()));
                    filtered.Write(Data, 0, Data.Length);
                    filtered.Flush();
                }
                return encoded.ToArray();
            }
        }

        public void DataFromFile(string file)
        {
            Data = File.ReadAllBytes(file);
        }

        ContentEncoding TransferEncoding()
        {
            return ContentTransferEncoding == ContentTransferEncoding_enum.Base64 ? ContentEncoding.Base64 : ContentEncoding.QuotedPrintable;
        }

        static readonly string[] MimeTypes = { "text/plain", "text/html", "multipart/mixed", "application/octet-stream" };

        internal MimeKit.MimeEntity ToMimeKit()
        {
            if (ContentType == MediaType_enum.Multipart_mixed)
            {
                Multipart multipart = new Multipart("mixed");
                foreach (MimeEntity child in ChildEntities)
                {
                    multipart.Add(child.ToMimeKit());
                }
                return multipart;
            }
            MimePart part = ContentType == MediaType_enum.Text_plain || ContentType == MediaType_enum.Text_html ? new TextPart(ContentType == MediaType_enum.Text_html ? "html" : "plain") : new MimePart(MimeTypes[(int)ContentType]);
            part.ContentType.Charset = part is TextPart ? "utf-8" : null;
            part.Content = new MimeContent(new MemoryStream(Data ?? new byte[0]));
            part.ContentTransferEncoding = TransferEncoding();
            part.ContentDisposition = new ContentDisposition(ContentDisposition == ContentDisposition_enum.Attachment ? MimeKit.ContentDisposition.Attachment : MimeKit.ContentDisposition.Inline);
            part.FileName = ContentDisposition_FileName;
            return part;
        }

        internal IEnumerable<MimeEntity> SelfAndDescendants()
        {
            return new[] { this }.Concat(ChildEntities.SelectMany(c => c.SelfAndDescendants()));
        }

        internal static MimeEntity FromMimeKit(MimeKit.MimeEntity source, MimeEntity entity)
        {
            Multipart multipart = source as Multipart;
            if (multipart != null)
            {
                entity.ContentType = MediaType_enum.Multipart_mixed;
                foreach (MimeKit.MimeEntity child in multipart)
                {
                    entity.ChildEntities.Add(FromMimeKit(child, new MimeEntity()));
                }
                return entity;
            }
            int type = Array.IndexOf(MimeTypes, source.ContentType.MimeType.ToLowerInvariant());
            entity.ContentType = type < 0 ? MediaType_enum.Application_octet_stream : (MediaType_enum)type;
            entity.ContentDisposition = source.ContentDisposition != null && source.ContentDisposition.IsAttachment ? ContentDisposition_enum.Attachment : ContentDisposition_enum.Inline;
            MimePart part = source as MimePart;
            if (part != null)
            {
                entity.ContentTransferEncoding = part.ContentTransferEncoding == ContentEncoding.Base64 ? ContentTransferEncoding_enum.Base64 : ContentTransferEncoding_enum.QuotedPrintable;
                entity.ContentDisposition_FileName = part.FileName;
                MemoryStream data = new MemoryStream();
                if (part.Content != null)
                {
                    part.Content.DecodeTo(data);
                }
                entity.Data = data.ToArray();
            }
            return entity;
        }
    }

    public class Mime
    {
        public Mime()
        {
            MainEntity = new MimeEntity();
        }

        public MimeEntity MainEntity { get; private set; }

        /// <summary>Every entity, the main one first.</summary>
        public MimeEntity[] MimeEntities
        {
            get { return MainEntity.SelfAndDescendants().ToArray(); }
        }

        public MimeEntity[] Attachments
        {
            get { return MimeEntities.Where(e => e.ContentDisposition == ContentDisposition_enum.Attachment).ToArray(); }
        }

        public string BodyText
        {
            get { return Body(MediaType_enum.Text_plain); }
        }

        public string BodyHtml
        {
            get { return Body(MediaType_enum.Text_html); }
        }

        string Body(MediaType_enum type)
        {
            MimeEntity body = MimeEntities.FirstOrDefault(e => e.ContentType == type && e.ContentDisposition == ContentDisposition_enum.Inline && e.Data != null);
            return body == null ? null : Encoding.UTF8.GetString(body.Data);
        }

        public static Mime Parse(string file)
        {
            MimeMessage message = MimeMessage.Load(file);
            Mime mime = new Mime();
            MimeEntity main = MimeEntity.FromMimeKit(message.Body ?? new TextPart("plain"), mime.MainEntity);
            main.From = AddressList.FromMimeKit(message.From);
            main.To = AddressList.FromMimeKit(message.To);
            main.Cc = AddressList.FromMimeKit(message.Cc);
            main.Bcc = AddressList.FromMimeKit(message.Bcc);
            main.Subject = message.Subject;
            main.Date = message.Date.DateTime;
            return mime;
        }

        public void ToFile(string file)
        {
            MimeEntity main = MainEntity;
            MimeMessage message = new MimeMessage();
            foreach (Tuple<AddressList, InternetAddressList> pair in new[] { Tuple.Create(main.From, message.From), Tuple.Create(main.To, message.To), Tuple.Create(main.Cc, message.Cc), Tuple.Create(main.Bcc, message.Bcc) })
            {
                if (pair.Item1 != null)
                {
                    pair.Item2.AddRange(pair.Item1.ToMimeKit());
                }
            }
            message.Subject = main.Subject ?? "";
            if (main.Date != default(DateTime))
            {
                message.Date = main.Date;
            }
            message.Body = main.ToMimeKit();
            message.WriteTo(file);
        }
    }
}
