/*
 * Serializable record holding one EXCHANGE_NAME string, null until assigned.
 */
using System;
using GalvaTix.DalveVel.Infrastructure.Entity.Quote;

namespace GalvaTix.DalveVel.Infrastructure.Entity.System
{
    [Serializable]
    public class EXCHANGE
    {
        private string name;
        public string EXCHANGE_NAME
        {
            get { return name; }
            set { name = value; }
        }
    }
}
