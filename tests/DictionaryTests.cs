using System.IO;
using System.Xml.Serialization;
using Xunit;

public class DictionaryTests
{
    [Fact]
    public void DictionaryRoundTripsThroughXmlSerializer()
    {
        dk.d<string, int> dictionary = new dk.d<string, int>();
        dictionary.Add("Oslo", 2);
        dictionary.Add("Bergen", 1);
        XmlSerializer serializer = new XmlSerializer(typeof(dk.d<string, int>));
        StringWriter writer = new StringWriter();
        serializer.Serialize(writer, dictionary);
        dk.d<string, int> read = (dk.d<string, int>)serializer.Deserialize(new StringReader(writer.ToString()));
        Assert.Equal(dictionary, read);
    }
}
