using System;
using System.Collections.Generic;
using System.Linq;
using Aspose.Email.Mapi;
using Domino;

namespace vmailcommon
{
    /// <summary>Reads the mail documents of one folder of a source database.</summary>
    public class NotesMailItems
    {
        public NotesDatabase notesDatabase { get; set; }
        public NotesDXLExporter exporter { get; set; }
        public bool extactBodyByDXL { get; set; }
        public string tempPath { get; set; }
        public string FolderName { get; set; }
        public bool translate_cn_smtp { get; set; }
        public List<NSSMTPCN> nscnList { get; set; }

        /// <summary>
        /// A message from the entry's document: Subject; the sender from From; a recipient for each
        /// value of SendTo, CopyTo and BlindCopyTo; PostedDate and DeliveredDate, each standing in
        /// for the other where one is missing.
        /// </summary>
        public MapiMessage CreateMapiMessage(NotesViewEntry entry)
        {
            NotesDocument document = entry.Document;
            MapiMessage message = new MapiMessage();
            message.Subject = document.GetItemValue("Subject").Select(Convert.ToString).FirstOrDefault();
            string from = document.GetItemValue("From").Select(Convert.ToString).FirstOrDefault();
            if (from != null)
            {
                string name, address;
                SplitAddress(from, out name, out address);
                message.SenderName = name;
                message.SentRepresentingName = name;
                message.SenderEmailAddress = address;
                message.SenderSmtpAddress = address;
                message.SentRepresentingEmailAddress = address;
            }
            AddRecipients(message, document, "SendTo", MapiRecipientType.MAPI_TO);
            AddRecipients(message, document, "CopyTo", MapiRecipientType.MAPI_CC);
            AddRecipients(message, document, "BlindCopyTo", MapiRecipientType.MAPI_BCC);
            object posted = document.GetItemValue("PostedDate").OfType<DateTime>().Cast<object>().FirstOrDefault();
            object delivered = document.GetItemValue("DeliveredDate").OfType<DateTime>().Cast<object>().FirstOrDefault();
            message.ClientSubmitTime = (DateTime)(posted ?? delivered ?? DateTime.MinValue);
            message.DeliveryTime = (DateTime)(delivered ?? posted ?? DateTime.MinValue);
            return message;
        }

        static void AddRecipients(MapiMessage message, NotesDocument document, string item, MapiRecipientType type)
        {
            foreach (object value in document.GetItemValue(item))
            {
                string name, address;
                SplitAddress(Convert.ToString(value), out name, out address);
                message.Recipients.Add(address, name, type);
            }
        }

        /// <summary>"Ann Lee &lt;ann@example.com&gt;" gives the name and the address; a bare value is both.</summary>
        static void SplitAddress(string value, out string name, out string address)
        {
            value = value.Trim();
            int open = value.LastIndexOf('<');
            if (open >= 0 && value.EndsWith(">"))
            {
                address = value.Substring(open + 1, value.Length - open - 2).Trim();
                name = value.Substring(0, open).Trim().Trim('"');
                if (name == "")
                {
                    name = address;
                }
            }
            else
            {
                name = value;
                address = value;
            }
        }
    }
}
