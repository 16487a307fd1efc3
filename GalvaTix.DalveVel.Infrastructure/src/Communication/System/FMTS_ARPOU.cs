/*
 * Models a two-part reply shaped like FMTS_ARPIN: a PUBLIC header with a request id, timestamps,
 * an error code and an error message, and a PRIVATE body listing PERMISSION entries. The outer
 * class only wraps the two parts, which XmlSerializer maps to PUBLIC and PRIVATE elements through
 * the XmlElement attributes. Nothing is parsed or checked here. Callers read ERRCODE and ERRMSG as
 * raw strings and must handle a null PRIVATE part or a null list.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using GalvaTix.DalveVel.Infrastructure.Entity.System;

namespace GalvaTix.DalveVel.Infrastructure.Communication.System
{
    [Serializable]
    public class FMTS_ARPOU
    {

        private FMTS_ARPOU_PUBLIC publicPart;

        private FMTS_ARPOU_PRIVATE privatePart;

        [XmlElement("PUBLIC")]
        public FMTS_ARPOU_PUBLIC FMTS_ARPOU_PUBLIC
        {
            get
            {
                return this.publicPart;
            }
            set
            {
                this.publicPart = value;
            }
        }

        [XmlElement("PRIVATE")]
        public FMTS_ARPOU_PRIVATE FMTS_ARPOU_PRIVATE
        {
            get
            {
                return this.privatePart;
            }
            set
            {
                this.privatePart = value;
            }
        }
    }

    public class FMTS_ARPOU_PUBLIC
    {

        private string reqId;

        private string ts;

        /// <summary>
        /// Held as text with no interpretation, so which values count as success is decided by the
        /// code that reads it.
        /// </summary>
        private string errCode;

        private string errMsg;

        private string recTime;


        public string REQID
        {
            get
            {
                return this.reqId;
            }
            set
            {
                this.reqId = value;
            }
        }

        public string TS
        {
            get
            {
                return this.ts;
            }
            set
            {
                this.ts = value;
            }
        }

        public string ERRCODE
        {
            get
            {
                return this.errCode;
            }
            set
            {
                this.errCode = value;
            }
        }

        public string ERRMSG
        {
            get
            {
                return this.errMsg;
            }
            set
            {
                this.errMsg = value;
            }
        }

        public string RECTIME
        {
            get
            {
                return this.recTime;
            }
            set
            {
                this.recTime = value;
            }
        }
    }

    public class FMTS_ARPOU_PRIVATE
    {

        /// <summary>
        /// Starts null. Without XmlArray attributes, XmlSerializer writes the list as a PERMISSIONS
        /// wrapper holding one child per entry, and an empty list gives an empty wrapper element.
        /// </summary>
        private List<PERMISSION> permissions;


        public List<PERMISSION> PERMISSIONS
        {
            get
            {
                return this.permissions;
            }
            set
            {
                this.permissions = value;
            }
        }
    }
}
