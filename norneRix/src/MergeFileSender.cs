using System;
using System.IO;
using System.Net.Mail;

/// <summary>
/// Delivers merged messages as .eml files into a pickup folder: the one the program's
/// system.net/mailSettings names, else the folder "mail" beside the program.
/// </summary>
internal sealed class MergeFileSender
{
    private SmtpClient client = new SmtpClient();

    internal MergeFileSender()
    {
        client.DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory;
        if (string.IsNullOrEmpty(client.PickupDirectoryLocation))
        {
            client.PickupDirectoryLocation = AppDomain.CurrentDomain.BaseDirectory + "mail";
        }
        Directory.CreateDirectory(client.PickupDirectoryLocation);
    }

    internal bool Send(MailMessage message, bool isHtmlBody, bool useDefaultCredentials)
    {
        message.IsBodyHtml = isHtmlBody;
        client.UseDefaultCredentials = useDefaultCredentials;
        try
        {
            client.Send(message);
            return true;
        }
        catch (SmtpException exception)
        {
            dk.c.yw(dk.c.bs(), "Pickup folder: " + exception.Message);
            return false;
        }
    }
}
