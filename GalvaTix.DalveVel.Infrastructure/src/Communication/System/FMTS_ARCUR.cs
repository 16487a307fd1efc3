/*
 * Models a message with a PUBLIC header part and a PRIVATE body part. The header holds a request
 * id, timestamp, error code, error message and record time, all as plain strings. The body holds
 * two lists, one of currency pairs and one of targets, both null until assigned. TARGET is the
 * only type here with behaviour: through INotifyPropertyChanged it reports changes to IsChecked,
 * so a bound view can follow that check state. Its other setters stay silent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using GalvaTix.DalveVel.Infrastructure.Entity.System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.System
{
    /// <summary>
    /// 币种取得
    /// </summary>
    [Serializable]
    public class FMTS_ARCUR
    {
        /// <summary>
        /// These properties need no XmlElement attributes, because their names PUBLIC and PRIVATE
        /// already become the element names under XmlSerializer. Both fields start null.
        /// </summary>
        private FMTS_ARCUR_PUBLIC _PUBLIC_ARCUR_PUBLIC;

        private FMTS_ARCUR_PRIVATE _PRIVATE_ARCUR_PRIVATE;

        public FMTS_ARCUR_PUBLIC PUBLIC
        {
            get { return this._PUBLIC_ARCUR_PUBLIC; }
            set { this._PUBLIC_ARCUR_PUBLIC = value; }
        }

        public FMTS_ARCUR_PRIVATE PRIVATE
        {
            get { return this._PRIVATE_ARCUR_PRIVATE; }
            set { this._PRIVATE_ARCUR_PRIVATE = value; }
        }
    }

    [Serializable]
    public class FMTS_ARCUR_PUBLIC
    {
        private string _REQID;
        private string _TS;
        private string _ERRCODE;
        private string _ERRMSG;
        private string _RECTIME;

        public string REQID
        {
            get { return this._REQID; }
            set { this._REQID = value; }
        }		
        
        public string TS
        {
            get { return this._TS; }
            set { this._TS = value; }
        }		

        public string ERRCODE
        {
            get { return this._ERRCODE; }
            set { this._ERRCODE = value; }
        }		

        public string ERRMSG
        {
            get { return this._ERRMSG; }
            set { this._ERRMSG = value; }
        }		

        /// <summary>
        /// Unlike RECTIME in FMTS_99998, this one is a string. No DateTime default applies, so an
        /// unset value is null.
        /// </summary>
        public string RECTIME
        {
            get { return this._RECTIME; }
            set { this._RECTIME = value; }
        }
    }

    [Serializable]
    public class FMTS_ARCUR_PRIVATE
    {
        /// <summary>
        /// Both lists are null until assigned, and nothing here creates them, so callers must
        /// allocate a list before adding items.
        /// </summary>
        private List<CCYPAIR> _CCYPAIRSGROUP;

        private List<TARGET> _TARGETS;

        /// <summary>
        /// XmlSerializer uses the property name CCYPAIRGROUP as the element name, not the field
        /// name _CCYPAIRSGROUP.
        /// </summary>
        public List<CCYPAIR> CCYPAIRGROUP
        {
            get { return this._CCYPAIRSGROUP; }
            set { this._CCYPAIRSGROUP = value; }
        }

        public List<TARGET> TARGETS
        {
            get { return this._TARGETS; }
            set { this._TARGETS = value; }
        }
    }

    public class TARGET : INotifyPropertyChanged
    {
        private string name;
        private string queryname;
        private bool isChecked;
        private int indexValue;
        private string tradeMode;

        /// <summary>
        /// The setters for NAME, QueryName, index and TRADE_MODE do not raise PropertyChanged. A
        /// view bound to them will not refresh when they change after binding.
        /// </summary>
        public string NAME
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public string QueryName
        {
            get { return this.queryname; }
            set { this.queryname = value; }
        }

        public int index
        {
            get { return this.indexValue; }
            set { this.indexValue = value; }
        }

        public string TRADE_MODE
        {
            get { return this.tradeMode; }
            set { this.tradeMode = value; }
        }

        public bool IsChecked
        {
            get
            {
                return this.isChecked;
            }
            set
            {
                // The guard makes repeated assignment silent: setting true twice stores the value
                // once and raises the event once.
                if (this.isChecked != value)
                {
                    this.isChecked = value;
                    this.OnPropertyChanged("IsChecked");
                }
            }
        }

        /// <summary>
        /// NAME and TRADE_MODE start as empty strings, while QueryName stays null and index stays
        /// 0. Setting IsChecked to false finds the field already false, so the guard skips it and
        /// no event is raised.
        /// </summary>
        public TARGET()
        {
            this.NAME = string.Empty;
            this.TRADE_MODE = string.Empty;
            this.IsChecked = false;
        }

        #region INotifyPropertyChanged 成员

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string Name)
        {
            // With no subscribers the event delegate is null, and this check avoids a
            // NullReferenceException. When it fires, the sender is this TARGET and the arguments
            // carry the property name passed in.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(Name));
            }
        }

        #endregion
    }

}
