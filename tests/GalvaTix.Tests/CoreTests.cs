/*
 * Checks two core services: that an event fetched from the aggregator delivers to its subscribers
 * until one is removed, and that custom settings are stored and read back per user and key.
 */
using System;
using System.Collections.Generic;
using GalvaTix.Framework.Core;
using GalvaTix.Framework.Core.Events;
using Xunit;

namespace GalvaTix.Tests
{
    public class TextEvent : CompositePresentationEvent<string>
    {
    }

    public class CoreTests
    {
        [Fact]
        public void EventAggregatorPublishesToSubscribersUntilUnsubscribed()
        {
            var received = new List<string>();
            var evt = EventAggregator.Instance.GetEvent<TextEvent>();
            Assert.Same(evt, EventAggregator.Instance.GetEvent<TextEvent>());

            Action<string> handler = received.Add;
            evt.Subscribe(handler);
            evt.Subscribe(s => received.Add("lambda:" + s));
            GC.Collect();
            evt.Publish("a");
            // A new delegate over the same list and method still matches the handler subscribed
            // above, so "b" reaches only the lambda.
            evt.Unsubscribe(received.Add);
            evt.Publish("b");

            Assert.Equal(new[] { "a", "lambda:a", "lambda:b" }, received);
        }

        [Fact]
        public void CustomSettingsAreKeptPerUser()
        {
            var settings = CustomSettingFactory.GetCustomSettingObj();
            string user = "u" + Guid.NewGuid().ToString("N");
            // Line breaks, spaces, a backslash and markup must come back unchanged; the Guid-based
            // user name keeps earlier runs out.
            string value = "<a>\r\n x=1 \\ </a>";
            Assert.True(settings.Save(user, "TemplateKey", value));
            Assert.True(settings.Save(user, "Other", "2"));
            Assert.Equal(value, settings.Load(user, "TemplateKey"));
            Assert.Null(settings.Load(user + "x", "TemplateKey"));
        }
    }
}
