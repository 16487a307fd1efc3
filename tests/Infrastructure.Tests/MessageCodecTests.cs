/*
 * Round-trips trade-inquiry messages through XmlCodec, which is built over the assembly holding
 * FMTS_ALNIN. RoundTrip encodes a message, wraps the bytes as a UTF-8 ByteBuffer, decodes them and
 * asserts the result's type. One test checks that a query's private part and a reply's transaction
 * list survive the trip. The other checks that a frame encoded from a type outside that assembly
 * fails to decode with an ArgumentException naming the type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GalvaTix.DalveVel.Infrastructure.Communication.Inquiry;
using GalvaTix.DalveVel.Infrastructure.Communication.System;
using GalvaTix.DalveVel.Infrastructure.Communication.Trade;
using GalvaTix.DalveVel.Infrastructure.Entity.Trade;
using GalvaTix.Framework.Communication;
using Xunit;

namespace Infrastructure.Tests
{
    /// <summary>
    /// 009's messages through 002's XmlCodec, mapped by 009's assembly as the data services map it.
    /// </summary>
    public class MessageCodecTests
    {
        private static readonly XmlCodec Codec = new XmlCodec(typeof(FMTS_ALNIN).Assembly);

        private static T RoundTrip<T>(T message)
        {
            // The second argument is the type name after its first five characters, e.g.
            // "FMTS_CTQIN" gives "CTQIN".
            byte[] frame = Codec.Encode(message, typeof(T).Name.Substring(5));
            return Assert.IsType<T>(Codec.Decode(new ByteBuffer(frame, Encoding.UTF8)));
        }

        [Fact]
        public void PagedQueryKeepsItsDerivedPrivatePartAndReply()
        {
            FMTS_CTQIN query = new FMTS_CTQIN
            {
                PagedQueryPublic = new PagedQueryRequestPublic { REQID = "q1" },
                PagedQueryPrivate = new FMTS_CTQIN_PRIVATE { BEGINNUM = "1", FETCHNUM = "50", STARTDATE = "20240101", TRDMODE = "RFQ" }
            };
            FMTS_CTQOU reply = new FMTS_CTQOU
            {
                PUBLIC = new PagedQueryResponsePublic { REQID = "q1" },
                PRIVATE = new PagedQueryResponsePrivate { TOTALNUM = "1", TRANSACTIONS = new List<TRANSACTION> { new TRANSACTION() } }
            };

            // IsType requires the decoded part to be exactly FMTS_CTQIN_PRIVATE, and the four
            // fields checked below must be intact.
            FMTS_CTQIN_PRIVATE part = Assert.IsType<FMTS_CTQIN_PRIVATE>(RoundTrip(query).PagedQueryPrivate);
            FMTS_CTQOU decodedReply = RoundTrip(reply);

            Assert.Equal(new[] { "1", "50", "20240101", "RFQ" }, new[] { part.BEGINNUM, part.FETCHNUM, part.STARTDATE, part.TRDMODE });
            Assert.Equal("q1", decodedReply.PUBLIC.REQID);
            Assert.Equal("1", decodedReply.PRIVATE.TOTALNUM);
            Assert.Single(decodedReply.PRIVATE.TRANSACTIONS);
        }

        [Fact]
        public void UnknownRootElementIsRefused()
        {
            // UnknownMessage lives in this test assembly, outside the one the codec maps, so its
            // encoded frame cannot be decoded back.
            byte[] frame = Codec.Encode(new UnknownMessage { REQID = "x" }, "XXXXX");

            ArgumentException error = Assert.Throws<ArgumentException>(() => Codec.Decode(new ByteBuffer(frame, Encoding.UTF8)));
            Assert.Contains("UnknownMessage", error.Message);
        }
    }

    [Serializable]
    public class UnknownMessage
    {
        public string REQID;
    }
}
