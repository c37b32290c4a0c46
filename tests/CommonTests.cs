/*
 * Covers small shared helpers: drop-down item lists, a key-value cache, calling a method by name
 * through reflection, a JSON round trip, and the log file written through the current
 * HttpContext's server object. Each test stands alone, except that the cache test clears the whole
 * cache at its end.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using Model;
using Xunit;

namespace BLL.Tests
{
    public class CommonTests : WebTest
    {
        [Fact]
        public void OrderTimeListGivesHourlyRangesFromSevenToTwentyOne()
        {
            var items = DropListService.OrderTimeList();
            // Fourteen one-hour slots: the first starts at 7 and the last ends at 21.
            Assert.Equal(14, items.Length);
            Assert.Equal("7:00 - 8:00", items[0].Text);
            Assert.Equal("20:00 - 21:00", items[13].Text);
            // Each item's value is the same as its text, so a selected value can be shown as is.
            Assert.All(items, x => Assert.Equal(x.Text, x.Value));
        }

        [Fact]
        public void UnitTypeListIsTheSubAndNotSubListsTogether()
        {
            var all = DropListService.UnitTypeSearchList().Select(x => x.Value + x.Text);
            var parts = DropListService.UnitTypeNotSubSearchList().Concat(DropListService.UnitTypeSubSearchList()).Select(x => x.Value + x.Text);
            // The full unit-type list is the not-sub list followed by the sub list, in that order.
            // Items are compared as value plus text.
            Assert.Equal(all, parts);
            // The true/false list puts "True" first.
            Assert.Equal(new[] { "True", "False" }, DropListService.IsTrueOrFalseDrpList().Select(x => x.Value));
        }

        [Fact]
        public void CacheStoresReadsAndRemovesKeys()
        {
            CacheHelper.SetCache("a", 1);
            CacheHelper.SetCache("b", 2, TimeSpan.FromMinutes(5));
            Assert.Equal(1, CacheHelper.GetCache("a"));
            // RemoveAllCache with a key removes only that key. Called with no arguments, it clears
            // every entry, including "b", which was stored with a five-minute expiry.
            CacheHelper.RemoveAllCache("a");
            Assert.Null(CacheHelper.GetCache("a"));
            Assert.Equal(2, CacheHelper.GetCache("b"));
            CacheHelper.RemoveAllCache();
            Assert.Null(CacheHelper.GetCache("b"));
        }

        /// <summary>
        /// A public nested class, so reflection can reach it by its runtime name
        /// CommonTests+Counter.
        /// </summary>
        public class Counter
        {
            public int Calls;

            public void Count()
            {
                Calls++;
            }
        }

        [Fact]
        public void InvokeMethodCallsAPublicMethodByName()
        {
            var counter = new Counter();
            // The namespace and the type name are passed separately. Together they form the nested
            // type's full name, BLL.Tests.CommonTests+Counter.
            MethodRefelect.InvokeMethod(counter, "BLL.Tests", "CommonTests+Counter", "Count");
            Assert.Equal(1, counter.Calls);
            // An empty or unknown method name does nothing and does not throw, so the count stays
            // at 1.
            MethodRefelect.InvokeMethod(counter, "BLL.Tests", "CommonTests+Counter", "");
            MethodRefelect.InvokeMethod(counter, "BLL.Tests", "CommonTests+Counter", "Missing");
            Assert.Equal(1, counter.Calls);
        }

        [Fact]
        public void JsonHelperRoundTripsAnObject()
        {
            // The Chinese name checks that non-ASCII text survives serialization and
            // deserialization unchanged.
            string json = RLSB.JsonHelper.JsonSerializer(new HandleStep { Id = "1", Name = "焊接" });
            var back = RLSB.JsonHelper.JsonDeserialize<HandleStep>(json);
            Assert.Equal("1", back.Id);
            Assert.Equal("焊接", back.Name);
        }

        [Fact]
        public void LoggerAppendsAStampedLineToTheHourlyFile()
        {
            var server = HttpContext.Current.Server;
            string dir = Path.Combine(Web.Root, "log");
            // Starting with no log folder shows that WriteLog does not create it. The "lost" line
            // is dropped without an error, and only the two lines written after the folder exists
            // are kept.
            if (Directory.Exists(dir))
            {
                Directory.Delete(dir, true);
            }
            RLSB.Logger.WriteLog(server, "lost");
            Directory.CreateDirectory(dir);
            RLSB.Logger.WriteLog(server, "first");
            RLSB.Logger.WriteLog(server, "second");
            // Both writes land in the same single file in the folder.
            string[] lines = File.ReadAllLines(Directory.GetFiles(dir).Single());
            Assert.Equal(2, lines.Length);
            // Each line is a timestamp between single quotes, then a colon and the message.
            Assert.StartsWith("'", lines[0]);
            Assert.EndsWith("':first", lines[0]);
            Assert.EndsWith("':second", lines[1]);
        }
    }
}
