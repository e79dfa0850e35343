/*
 * A message sent from one address to another, with a caption, a body and a list of item changes.
 * It also carries the sender's connection status, role, admin flag and project key. Create fills
 * the message fields in one call. The constructor sets Timestamp to the current UTC time, so every
 * instance starts out stamped with its creation time.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Xml.Serialization;

namespace IS.Gantt.CommandApi
{
    public class Notification
    {
        /// <summary>
        /// Computed from From through Address.AddressLogin on every read, and it has no setter.
        /// </summary>
        public string LogIn { get { return Address.AddressLogin(From); } }
        public string Name { get; set; }
        public string From { get; set; }
        public string To { get; set; }
        public string Caption { get; set; }
        public string Body { get; set; }
        
        public NotificationDataItem[] Items { get; set; }

        /// <summary>
        /// StringEnumConverter writes the status to JSON as its enum name, not as a number.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public UserConnectionStatus UserStatus { get; set; }

        public DateTime Timestamp { get; set; }
        public string UserProjectKey { get; set; }
        public bool IsAdmin { get; set; }
        public string UserRole { get; set; }

        public static Notification Create(string name, string fromAddress, string toAddress, string caption, string body, NotificationDataItem[] items)
        {
            Notification n = new Notification();
            n.Name = name;
            n.From = fromAddress;
            n.To = toAddress;
            n.Caption = caption;
            n.Body = body;
            n.Items = items;
            return n;
        }

        public Notification()
        {
            Timestamp = DateTime.UtcNow;
        }
    }
}
