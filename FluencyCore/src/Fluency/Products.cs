using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Fluency.Products
{
    /// <summary>
    /// Installable products, as the update and download services number them.
    /// </summary>
    public enum ProductIdE : int
    {
        FLUENCY_x86 = 1,
        FluencyLite = 2,
        /// <summary>PDF converter, 32-bit installer.</summary>
        Product10 = 10,
        /// <summary>PDF converter, 64-bit installer.</summary>
        Product11 = 11
    }

    /// <summary>
    /// Editions (licence types) of Fluency; the registration service receives them as ints.
    /// </summary>
    public enum FluencyTypeIdE : int
    {
        Fluency = 0,
        INDIVIDUAL = 1,
        Professional = 2,
        Enterprise = 3,
        EnterpriseTrial = 4,
        BilingualPlus = 5,
        BilingualPlusCT = 6,
        TTK = 7,
        RV = 8,
        FLUENCY_2013_FREELANCE = 9
    }
}

namespace Fluency
{
    /// <summary>
    /// The update service's answer: release notes, whether the update is critical, and the patch
    /// files (Length = file ID to download, Word = file name to write).
    /// </summary>
    [Serializable]
    public class ProductUpdates
    {
        public string Notes = "";
        public bool Critical;
        public List<Strint> PatchFiles = new List<Strint>();

        /// <summary>
        /// Reads an update list from the XML text the service sends.
        /// </summary>
        public ProductUpdates DeserializeUpdate(string xml)
        {
            return (ProductUpdates)new XmlSerializer(typeof(ProductUpdates)).Deserialize(new StringReader(xml));
        }
    }
}
