/*
 * Implements the service operations: check looks for an EGN and LKN pair in a people XML file and
 * returns that person's own XML file, while GetDataUsingDataContract appends a suffix to a
 * composite's text when its flag is set.
 */
using System;
using System.ServiceModel;
using System.Xml;

namespace ZdravnaKasaService
{
    public class Service1 : IService1
    {
        private const string people = @"E:\PRS\ZdravnaKasa\ZdravnaKasa\bin\Debug\people.xml";
        private const string peoplepath = @"E:\PRS\ZdravnaKasa\ZdravnaKasa\bin\Debug\";

        public string check(string egn, string lkn)
        {
            XmlDocument xmlPeople = new XmlDocument();
            xmlPeople.Load(people);
            // EGN and LKN elements are paired by position, the i-th of each belonging to one
            // entry.
            XmlNodeList people_egn = xmlPeople.GetElementsByTagName("EGN");
            XmlNodeList people_lkn = xmlPeople.GetElementsByTagName("LKN");
            bool found = false;
            for(int i = 0;i<people_egn.Count;i++)
            {
                if(people_egn[i].InnerText.Equals(egn)&&people_lkn[i].InnerText.Equals(lkn))
                {
                    found = true;
                }
            }
            if (found)
            {
                // Details live in a file named after the EGN, e.g. egn 123 loads 123.xml from that
                // folder.
                string path = peoplepath + egn +".xml";
                XmlDocument result = new XmlDocument();
                result.Load(path);
                return result.InnerXml;
            }
            else
            {
                return "Няма налични данни!";
            }
            
        }
          public CompositeType GetDataUsingDataContract(CompositeType composite)
        {
            // do not modify the following line of code.
            if (composite == null)
            {
                throw new ArgumentNullException("composite");
            }
            
            //Do not modify the following line
            if (composite.BoolValue)
            {
                // Only a set flag changes the text, e.g. "Hello " becomes "Hello Suffix".
                composite.StringValue += "Suffix";
            }
            return composite;
        }
    }
}
