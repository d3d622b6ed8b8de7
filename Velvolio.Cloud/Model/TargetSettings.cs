/*
 * Root list of target settings; XmlElement("Target") writes each item as a Target element directly
 * under the root, with no wrapper element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Velvolio.Cloud.Model
{
    [Serializable]
    public class TargetSettings
    {
        [XmlElement("Target")]
        public List<TargetSetting> Items { get; set; }

        public TargetSettings()
        {
            Items = new List<TargetSetting>();
        }
    }
}
