/*
 * Settings variant that can narrow the entry filter by a schedule type stored in a second extended
 * property.
 */
using System.Xml.Serialization;

namespace OutlookCalIFConsole.Interface.Settings
{
    public class SettingsSRR : SettingsBase
    {
        #region Elements
        private string _ScheduleType;
        
        [XmlElement]
        public string ScheduleType
        {
            get { return _ScheduleType; }
            set { _ScheduleType = value; }
        }
        #endregion

        #region Constructor
        public SettingsSRR()
        {
            _ScheduleType = "";
        }
        #endregion

        #region Methods
        /// <summary>
        /// When ScheduleType is empty, the filter is the base one. Otherwise a third clause is
        /// added: for example, "X" appends " and singleValueExtendedProperties/Any(ep: ep/id eq
        /// '&lt;GarriRia2 ID&gt;' and ep/value eq 'X')".
        /// </summary>
        public override string GetFilterString()
        {
            string Result = base.GetFilterString();

            if (_ScheduleType != "")
            {
                string FilterProperty2 = FormatFilterProperty(Property_GarriRia2, _ScheduleType); 
                Result = Result + " and " + FilterProperty2;
            }

            return Result;
        }
        #endregion
    }
}
