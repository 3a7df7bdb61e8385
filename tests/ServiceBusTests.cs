/*
 * Tests ServiceBroker, a shared singleton that creates IService objects from string keys and
 * caches them under a size limit, keeping IModule objects apart from the eviction of ordinary
 * services. Broker clears and resizes that singleton at the start of each test, because the cached
 * state would otherwise carry over between tests. The second half calls Module1's native version
 * helpers on byte arrays laid out by V and pinned with fixed, so raw pointers can be cast to the
 * native Version type. StringFromBuffer is tested on a pinned string.
 */
using System;
using Mileria.ZALDETIX.ServiceBus;
using Xunit;
using NativeVersion = Mileria.ZALDETIX.AppEnvironment.Native.Version;

namespace Tests
{
    // The services the tests ship: the broker finds key "Tests.X" as type Tests.X in Tests.dll, beside the program.
    internal class BusFirst : IService { }
    internal class BusSecond : IService { }
    internal class BusThird : IService { }
    internal class BusModule : IModule { }

    public class ServiceBusTests
    {
        /// <summary>
        /// Returns the same Instance after clearing both caches and setting the new limit.
        /// </summary>
        static ServiceBroker Broker(uint limit)
        {
            ServiceBroker broker = ServiceBroker.Instance;
            broker.Clear();
            broker.LimitCache(limit);
            return broker;
        }

        static IService Get(string key)
        {
            IService service = null;
            // ProvideService reports success by its result and fills the object through the ref
            // parameter; null is passed as its third argument.
            Assert.True(ServiceBroker.Instance.ProvideService(key, ref service, null));
            return service;
        }

        [Fact]
        public void ServiceIsFoundByKeyThenGivenFromTheCache()
        {
            Broker(8);
            IService first = Get("Tests.BusFirst");
            Assert.IsType<BusFirst>(first);
            // Same instance on the second lookup shows it came from the cache rather than being
            // built again.
            Assert.Same(first, Get("Tests.BusFirst"));
        }

        [Fact]
        public void ModuleIsKeptWhileImplementationsAreEvicted()
        {
            // With a limit of one, fetching BusSecond evicts BusFirst, but the module is expected
            // to stay cached.
            Broker(1);
            IService module = Get("Tests.BusModule");
            IService first = Get("Tests.BusFirst");
            Get("Tests.BusSecond");
            Assert.NotSame(first, Get("Tests.BusFirst"));
            Assert.Same(module, Get("Tests.BusModule"));
        }

        [Fact]
        public void LeastRecentlyUsedImplementationIsDroppedPastTheLimit()
        {
            // Limit two: after First and Second, fetching First again leaves Second as the least
            // recently used, so fetching Third drops Second and keeps First.
            Broker(2);
            IService first = Get("Tests.BusFirst");
            IService second = Get("Tests.BusSecond");
            Get("Tests.BusFirst");
            Get("Tests.BusThird");
            Assert.Same(first, Get("Tests.BusFirst"));
            Assert.NotSame(second, Get("Tests.BusSecond"));
        }

        [Fact]
        public void ClearEmptiesTheCaches()
        {
            ServiceBroker broker = Broker(8);
            IService first = Get("Tests.BusFirst");
            IService module = Get("Tests.BusModule");
            broker.Clear();
            // After Clear both lookups build new objects, the module included.
            Assert.NotSame(first, Get("Tests.BusFirst"));
            Assert.NotSame(module, Get("Tests.BusModule"));
        }

        [Theory]
        [InlineData("Tests.BusMissing")]
        [InlineData("Nowhere.Service")]
        [InlineData("BusFirst")]
        [InlineData("")]
        public void UnknownKeyAnswersFalse(string key)
        {
            // The cases cover a missing type, a key outside Tests, a key with no namespace and an
            // empty key.
            Broker(8);
            IService service = null;
            Assert.False(ServiceBroker.Instance.ProvideService(key, ref service, null));
        }

        [Fact]
        public void LimitCacheSizeIsTheLimitSet()
        {
            // The literal is uint because GetLimitCacheSize returns uint.
            Assert.Equal(5u, Broker(5).GetLimitCacheSize());
        }

        // A native version: major, minor, build and division as ints at byte offsets 5, 9, 13 and 17.
        static byte[] V(int major, int minor, int build, int division)
        {
            // 21 bytes: the last int starts at 17 and ends at 21; the first five bytes stay zero.
            byte[] v = new byte[21];
            int[] fields = { major, minor, build, division };
            for (int i = 0; i < 4; i++)
                BitConverter.GetBytes(fields[i]).CopyTo(v, 5 + 4 * i);
            return v;
        }

        static unsafe int Compare(byte[] x, byte[] y)
        {
            // Pinning stops the garbage collector from moving the arrays while the native code
            // reads them.
            fixed (byte* a = x, b = y)
                return Module1.CompareVersions((NativeVersion*)a, (NativeVersion*)b);
        }

        [Fact]
        public void VersionCompareSkipsNegativeFields()
        {
            Assert.Equal(-1, Compare(V(1, 2, 3, 4), V(1, 2, 3, 5)));
            Assert.Equal(1, Compare(V(1, 3, 0, 0), V(1, 2, 9, 9)));
            Assert.Equal(0, Compare(V(1, 2, 3, 4), V(1, 2, 3, 4)));
            // A -1 field is skipped: the minor fields are not compared, and 1.3.4 against 1.3.4
            // gives 0.
            Assert.Equal(0, Compare(V(1, -1, 3, 4), V(1, 7, 3, 4)));
            // With the minor field skipped, build 4 beats 3, so the result is 1 even though the
            // divisions are 0 and 9.
            Assert.Equal(1, Compare(V(1, -1, 4, 0), V(1, 7, 3, 9)));
        }

        [Fact]
        public unsafe void VersionRangeIsInclusive()
        {
            byte[] min = V(1, 0, 0, 0), max = V(2, 0, 0, 0);
            foreach (var c in new[] { (V(1, 0, 0, 0), true), (V(2, 0, 0, 0), true), (V(1, 5, 0, 0), true),
                                      (V(0, 9, 9, 9), false), (V(2, 0, 0, 1), false) })
                fixed (byte* h = c.Item1, lo = min, hi = max)
                    Assert.Equal(c.Item2, Module1.VersionInRange((NativeVersion*)h, (NativeVersion*)lo, (NativeVersion*)hi));
        }

        [Fact]
        public unsafe void VersionEqualityCountsEveryField()
        {
            // Equality counts the -1 field, so x and y are unequal although Compare would return 0
            // for them.
            byte[] x = V(1, -1, 3, 4), y = V(1, 7, 3, 4), z = V(1, -1, 3, 4);
            fixed (byte* a = x, b = y, c = z)
            {
                Assert.True(Module1.VersionEquals((NativeVersion*)a, (NativeVersion*)c));
                Assert.False(Module1.VersionNotEquals((NativeVersion*)a, (NativeVersion*)c));
                Assert.False(Module1.VersionEquals((NativeVersion*)a, (NativeVersion*)b));
                Assert.True(Module1.VersionNotEquals((NativeVersion*)a, (NativeVersion*)b));
            }
        }

        [Fact]
        public unsafe void StringFromCountedBuffer()
        {
            fixed (char* text = "abcdef")
            {
                Assert.Equal("abc", Module1.StringFromBuffer(text, 3));
                Assert.Equal("", Module1.StringFromBuffer(text, 0));
                // The copy is needed because a fixed local cannot be used inside a lambda.
                char* p = text;
                // 2147483648 is one more than int.MaxValue, and the call is expected to throw
                // rather than read past the buffer.
                Assert.Throws<ArgumentOutOfRangeException>(() => Module1.StringFromBuffer(p, 2147483648u));
            }
        }
    }
}
