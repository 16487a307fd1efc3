using System;
using System.Collections.Generic;
using GalvaTix.Framework.Core;
using GalvaTix.Framework.Core.Events;
using GalvaTix.Framework.Practices.MVVM;
using Xunit;

namespace GalvaTix.Tests
{
    public class TextEvent : CompositePresentationEvent<string>
    {
    }

    public class NamedViewModel : ViewModelBase
    {
        public string Name { get; set; }

        public void Rename(string name)
        {
            Name = name;
            OnPropertyChanged(() => Name);
        }
    }

    public class CoreTests
    {
        [Fact]
        public void ViewModelNotifiesPropertyNamedByExpression()
        {
            var vm = new NamedViewModel();
            string changed = null;
            vm.PropertyChanged += (s, e) => changed = e.PropertyName;
            vm.Rename("x");
            Assert.Equal("Name", changed);
        }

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
            evt.Unsubscribe(received.Add);
            evt.Publish("b");

            Assert.Equal(new[] { "a", "lambda:a", "lambda:b" }, received);
        }

        [Fact]
        public void AesRoundTripsAndHidesText()
        {
            string xml = "<Ping><Text>密码 secret</Text></Ping>";
            string cipher = AESHelper.EncryptString(xml, "ALNIN");
            Assert.DoesNotContain("secret", cipher);
            Assert.Equal(xml, AESHelper.DecryptString(cipher));
        }

        [Fact]
        public void XmlSerializerHelperRoundTrips()
        {
            var list = new List<string> { "x", "y" };
            Assert.Equal(list, XmlSerializerHelper.DeserializeXmlString<List<string>>(XmlSerializerHelper.Serialize(list)));
        }

        [Fact]
        public void CustomSettingsAreKeptPerUser()
        {
            var settings = CustomSettingFactory.GetCustomSettingObj();
            string user = "u" + Guid.NewGuid().ToString("N");
            string value = "<a>\r\n x=1 \\ </a>";
            Assert.True(settings.Save(user, "TemplateKey", value));
            Assert.True(settings.Save(user, "Other", "2"));
            Assert.Equal(value, settings.Load(user, "TemplateKey"));
            Assert.Null(settings.Load(user + "x", "TemplateKey"));
        }

        [Fact]
        public void ParseGivesDefaultForEmptyText()
        {
            Assert.Equal(default(DayOfWeek), "".Parse<DayOfWeek>());
            Assert.Equal(DayOfWeek.Friday, "Friday".Parse<DayOfWeek>());
        }
    }
}
