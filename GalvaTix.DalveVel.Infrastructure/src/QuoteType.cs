/*
 * String labels for the two quote layouts, single and multiple.
 */
namespace GalvaTix.DalveVel.Infrastructure
{
    public class QuoteType
    {
        public const string SingleQuote = "SingleQuote";
        public const string MultiQuote = "MultiQuote";
    }
}
