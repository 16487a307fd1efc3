/*
 * Holds one counterparty code with three trade counts, all stored as strings behind settable
 * properties. There are no XML attributes, so each member serializes under its own name.
 */
using System;
using System.Xml.Serialization;

namespace GalvaTix.DalveVel.Infrastructure.Communication.Trade
{
    [Serializable]
    public class COUNTERPARTY
    {

        private string cpty;

        /// <summary>
        /// Counts are text, so callers must parse them before doing arithmetic. Nothing checks that
        /// they are numeric or enforces any relation among the three counts.
        /// </summary>
        private string cptyTotalTrades;

        private string cptyPreTrades;

        private string cptyCurrentTrades;


        public string CPTY
        {
            get
            {
                return this.cpty;
            }
            set
            {
                this.cpty = value;
            }
        }

        public string CPTYTOTALTRADES
        {
            get
            {
                return this.cptyTotalTrades;
            }
            set
            {
                this.cptyTotalTrades = value;
            }
        }

        public string CPTYPRETRADES
        {
            get
            {
                return this.cptyPreTrades;
            }
            set
            {
                this.cptyPreTrades = value;
            }
        }

        public string CPTYCURRENTTRADES
        {
            get
            {
                return this.cptyCurrentTrades;
            }
            set
            {
                this.cptyCurrentTrades = value;
            }
        }
    }
}
