/*
 * Serializable container holding a list of Dict rows, where each Dict is five independent string
 * columns. No keys, lookups or uniqueness are enforced, so duplicate or partly filled rows are
 * stored as given. Dictlist is null on a new instance.
 */
using System;
using System.Collections.Generic;
namespace GalvaTix.DalveVel.Infrastructure.Communication.Quote
{[Serializable]
    public class FMTS_30020
    {
        private List<Dict> _Dictlist;
        public List<Dict> Dictlist
        {
            get { return _Dictlist; }
            set { _Dictlist = value; }
        }
    }
     /// <summary>
     /// Dict carries its own Serializable attribute, so rows can be serialized apart from the
     /// FMTS_30020 wrapper.
     /// </summary>
     [Serializable]
    public class Dict
    {
        private string _Appcolumn;
        private string _Typecolumn;
        private string _Codecolumn;
        private string _Valuecolumn;
        private string _Langcolumn; 
        public string Appcolumn
        {
            get { return _Appcolumn; }
            set { _Appcolumn = value; }
        }
        public string Typecolumn
        {
            get { return _Typecolumn; }
            set { _Typecolumn = value; }
        }
        public string Codecolumn
        {
            get { return _Codecolumn; }
            set { _Codecolumn = value; }
        }
        public string Valuecolumn
        {
            get { return _Valuecolumn; }
            set { _Valuecolumn = value; }
        }
        public string Langcolumn
        {
            get { return _Langcolumn; }
            set { _Langcolumn = value; }
        }
    }
}
