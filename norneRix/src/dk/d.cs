namespace dk
{
    using System;
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    public sealed class d<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
    {
        XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        void IXmlSerializable.ReadXml(XmlReader r)
        {
            this.Clear();
            XmlSerializer serializer = new XmlSerializer(typeof(List<Entry>));
            r.Read();
            List<Entry> list = (List<Entry>) serializer.Deserialize(r);
            foreach (Entry entry in list)
            {
                this.Add(entry.GetKey(), entry.GetValue());
            }
            r.ReadEndElement();
        }

        void IXmlSerializable.WriteXml(XmlWriter w)
        {
            KeyValuePair<TKey, TValue> pair;
            List<Entry> objectsToSerialize = new List<Entry>(this.Count);
            using (Dictionary<TKey, TValue>.Enumerator enumerator = this.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    pair = enumerator.Current;
                    objectsToSerialize.Add(new Entry(pair.Key, pair.Value));
                }
            }
            XmlSerializer serializer = new XmlSerializer(objectsToSerialize.GetType());
            serializer.Serialize(w, objectsToSerialize);
        }

        [XmlType("prop")]
        public struct Entry
        {
            public TKey key;
            public TValue value;

            public Entry(TKey key, TValue val)
            {
                this = new d<TKey, TValue>.Entry();
                this.SetKey(key);
                this.SetValue(val);
            }

            public TKey GetKey()
            {
                return this.key;
            }

            public void SetKey(TKey newKey)
            {
                this.key = newKey;
            }

            public TValue GetValue()
            {
                return this.value;
            }

            public void SetValue(TValue newValue)
            {
                this.value = newValue;
            }
        }
    }
}
