using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Text.RegularExpressions;

/// <summary>
/// Merges the next data row into a message built from the settings, and sends it over SMTP.
/// </summary>
internal sealed class MessageComposer
{
    private bool settingsOnlyMessageMade;

    // returns { MailMessage, Dictionary<string, string> of the row's merge values }; the message is null when the rows run out
    internal object[] NextMessage(norneRix.and_lib library, object source, emailBird.ConfigCollection settings, bool createCacheFolder)
    {
        if (source == null ? settingsOnlyMessageMade : !library.IsReadable(source))
        {
            return new object[] { null, null };
        }
        settingsOnlyMessageMade = true;
        string[] markers = (settings[StringTable.Get(-155811332)] ?? string.Empty).Split(' ');
        string prefix = markers[0];
        string suffix = markers.Length > 1 ? markers[1] : string.Empty;
        string body = settings[StringTable.Get(-155811252)] ?? string.Empty;
        if (dk.c.PathExists(body))
        {
            body = File.ReadAllText(body, Encoding.UTF8);
        }
        string[] texts = new string[]
        {
            settings[StringTable.Get(-155811296)], settings[StringTable.Get(-155811087)], settings[StringTable.Get(-155811127)],
            settings[StringTable.Get(-155811145)], settings[StringTable.Get(-155811298)], settings[StringTable.Get(-155811190)], body
        };
        Dictionary<string, string> values = new Dictionary<string, string>();
        if (source != null && prefix.Length > 0)
        {
            List<string> fields = new List<string>();
            foreach (string text in texts)
            {
                foreach (Match match in Regex.Matches(text ?? string.Empty, Regex.Escape(prefix) + "(.+?)" + Regex.Escape(suffix)))
                {
                    fields.Add(match.Groups[1].Value);
                }
            }
            values = library.DictionaryValues(source, fields.ToArray());
            for (int i = 0; i < texts.Length; i++)
            {
                foreach (string field in values.Keys)
                {
                    texts[i] = library.SubstituteParamDictionaryValue(values, texts[i] ?? string.Empty, prefix + field + suffix, field);
                }
            }
        }
        MailMessage message = new MailMessage();
        message.From = new MailAddress(settings[StringTable.Get(-155811312)]);
        AddAddresses(message.To, texts[0]);
        AddAddresses(message.CC, texts[1]);
        AddAddresses(message.Bcc, texts[2]);
        AddAddresses(message.ReplyToList, texts[3]);
        message.Subject = texts[4];
        message.Body = texts[6];
        message.IsBodyHtml = dk.c.IsHtml(message.Body);
        foreach (string file in Split(texts[5]))
        {
            message.Attachments.Add(new Attachment(file));
        }
        MailPriority priority;
        if (Enum.TryParse(settings[StringTable.Get(-155811178)], true, out priority))
        {
            message.Priority = priority;
        }
        if (message.To.Count < 1)
        {
            // a row without a recipient is skipped by the callers
            message.To.Add(message.From);
            message.DeliveryNotificationOptions = DeliveryNotificationOptions.Never;
        }
        return new object[] { message, values };
    }

    // the message as the wizard's preview shows it
    internal string di(MailMessage message)
    {
        return "From: " + message.From + Environment.NewLine + "To: " + message.To + Environment.NewLine
            + "Subject: " + message.Subject + Environment.NewLine + Environment.NewLine + message.Body;
    }

    // sends over SMTP; below 0 on failure
    internal int Send(MailMessage message, string host, string user, string password, string port, bool ssl)
    {
        try
        {
            SmtpClient client = new SmtpClient(host, string.IsNullOrEmpty(port) ? 25 : int.Parse(port));
            client.EnableSsl = ssl;
            if (!string.IsNullOrEmpty(user))
            {
                client.Credentials = new NetworkCredential(user, password);
            }
            client.Send(message);
            return 0;
        }
        catch (Exception exception)
        {
            dk.c.yw(dk.c.bs(), "SMTP: " + exception.Message);
            return -1;
        }
    }

    internal void Close()
    {
        settingsOnlyMessageMade = false;
    }

    private static void AddAddresses(MailAddressCollection addresses, string text)
    {
        foreach (string address in Split(text))
        {
            addresses.Add(address.Trim());
        }
    }

    private static string[] Split(string text)
    {
        return (text ?? string.Empty).Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
    }
}
