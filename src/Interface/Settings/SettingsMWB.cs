/*
 * Adds to the shared settings a list of text templates keyed by ID, which the meeting event
 * classes look up when they compose calendar item bodies. In XML the list is a Labels element.
 * Each child holds its ID in an id attribute and its template as inner text. SetDefaultLabels
 * appends a built-in English set.
 */
using OutlookCalIFConsole.Interface.Settings;
using System.Collections.Generic;

using System.Xml.Serialization;

namespace OutlookCalIFConsole.Interface.Settings
{
    /// <summary>
    /// Body builders cast the SettingsBase they receive to this type, so meeting events must be
    /// handed a SettingsMWB instance.
    /// </summary>
    public class SettingsMWB : SettingsBase
    {
        

        #region Elements
        private List<Label> _Labels;

        [XmlArray]
        public List<Label> Labels
        {
            get { return _Labels; }
            set { _Labels = value; }
        }
        #endregion
        #region Constructor
        public SettingsMWB()
        {
            _Labels = new List<Label>();
        }
        #endregion

        /// <summary>
        /// Appends without clearing the list or checking for existing IDs. Calling it twice, or
        /// after labels were loaded from XML, leaves duplicate IDs in the list. Each {n} marker is
        /// a slot for a value passed along with the ID. STUDENT and ITEM take four values, CBS
        /// takes two, most others take one, and headings such as MAIN, AUX1, OCLM and ASSISTANT
        /// take none.
        /// </summary>
        public void SetDefaultLabels()
        {
            _Labels.Add(new Label() { ID = "IDS_TPL_MWB_GOOGLE_PRAYER", Text = "Prayer: {0}" });
            _Labels.Add(new Label() { ID = "IDS_TPL_MWB_GOOGLE_CHAIRMAN", Text = "Chairman: {0}" });
            _Labels.Add(new Label() { ID = "IDS_TPL_MWB_GOOGLE_AUX_CLASS_COUNSELLOR", Text = "Auxiliary Classroom Counsellor: {0}" });
            _Labels.Add(new Label() { ID = "IDS_TPL_MWB_GOOGLE_AUX_CLASS1_COUNSELLOR", Text = "Auxiliary Classroom Counsellor 1: {0}" });
            _Labels.Add(new Label() { ID = "IDS_TPL_MWB_GOOGLE_AUX_CLASS2_COUNSELLOR", Text = "Auxiliary Classroom Counsellor 2: {0}" });
            _Labels.Add(new Label() { ID = "IDS_TPL_MWB_GOOGLE_HOST", Text = "Host: {0}" });
            _Labels.Add(new Label() { ID = "IDS_TPL_MWB_GOOGLE_COHOST", Text = "Co-host: {0}" });
            _Labels.Add(new Label() { ID = "IDS_TPL_MWB_GOOGLE_ZOOM_ATTENDANT", Text = "Zoom Attendant: {0}" });
            _Labels.Add(new Label() { ID = "IDS_TPL_MWB_GOOGLE_WEEKLY_BIBLE_READING", Text = "Weekly Bible Reading: {0}" });
            _Labels.Add(new Label() { ID = "IDS_TPL_MWB_GOOGLE_CBS_READER", Text = "Reader: {0}" });
            _Labels.Add(new Label() { ID = "IDS_TPL_MWB_GOOGLE_CBS_MATERIAL", Text = "Material: {0}" });
            _Labels.Add(new Label() { ID = "IDS_TPL_MWB_GOOGLE_CBS", Text = "Congregation Bible Study ({0} min.): {1}" });
            _Labels.Add(new Label() { ID = "IDS_TPL_MWB_GOOGLE_STUDENT", Text = "{0} ({1} min.): {2} / {3}" });
            _Labels.Add(new Label() { ID = "IDS_TPL_MWB_GOOGLE_BIBLE_READING_MAIN", Text = "Bible Reading (4 min.): {0}" });
            _Labels.Add(new Label() { ID = "IDS_TPL_MWB_GOOGLE_BIBLE_READING_AUX1", Text = "Bible Reading (Aux1): {0}" });
            _Labels.Add(new Label() { ID = "IDS_TPL_MWB_GOOGLE_BIBLE_READING_AUX2", Text = "Bible Reading (Aux2): {0}" });
            _Labels.Add(new Label() { ID = "IDS_TPL_MWB_GOOGLE_ITEM", Text = "Item {0} ({1} min.): {2} ({3})" });
            _Labels.Add(new Label() { ID = "IDS_TPL_MWB_GOOGLE_MAIN", Text = "Main:" });
            _Labels.Add(new Label() { ID = "IDS_TPL_MWB_GOOGLE_AUX1", Text = "Aux1:" });
            _Labels.Add(new Label() { ID = "IDS_TPL_MWB_GOOGLE_AUX2", Text = "Aux2:" });
            _Labels.Add(new Label() { ID = "IDS_TPL_MWB_GOOGLE_OCLM", Text = "OUR CHRISTIAN LIFE AND MINISTRY" });
            _Labels.Add(new Label() { ID = "IDS_TPL_MWB_GOOGLE_TFGW", Text = "TREASURES FROM GOD'S WORD" });
            _Labels.Add(new Label() { ID = "IDS_TPL_MWB_GOOGLE_AYTFM", Text = "APPLY YOURSELF TO THE FIELD MINISTRY" });
            _Labels.Add(new Label() { ID = "IDS_TPL_MWB_GOOGLE_LAC", Text = "LIVING AS CHRISTIANS" });
            _Labels.Add(new Label() { ID = "IDS_TPL_MWB_GOOGLE_DFSG", Text = "Digging for Spiritual Gems" });
            _Labels.Add(new Label() { ID = "IDS_TPL_MWB_GOOGLE_NOTE", Text = "Note: {0}" });
            _Labels.Add(new Label() { ID = "IDS_TPL_MWB_GOOGLE_ASSISTANT", Text = "Assistant" });
        }
    }

    /// <summary>
    /// A single template. ID is the key passed to EventWeek.AddToEventItemBody, for example
    /// IDS_TPL_MWB_GOOGLE_CHAIRMAN.
    /// </summary>
    public class Label
    {
        #region private variables
        private string _ID;
        private string _Text;
        #endregion
        #region Elements
        [XmlAttribute(AttributeName = "id")]
        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// XmlText stores the template as the element's inner text, for example &lt;Label
        /// id="IDS_TPL_MWB_GOOGLE_HOST"&gt;Host: {0}&lt;/Label&gt;.
        /// </summary>
        [XmlText]
        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }
        #endregion
        #region Constructor
        /// <summary>
        /// Starts with empty strings, so a label whose XML lacks text or an id still yields strings
        /// rather than null.
        /// </summary>
        public Label()
        {
            _Text = "";
            _ID = "";
        }
        #endregion
    }

}
