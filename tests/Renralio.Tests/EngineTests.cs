/*
 * Tests Engine.GenerateTestFile and Engine.MixerTestFile on a six-row bank: one question, a group
 * row followed by its NSubtask sub-questions, and two more questions. Every question has four
 * answers whose Pvalue digit matches their letter, with 'b' as the correct one, so a shuffled copy
 * shows whether values, flags and pairs moved together. The mixing tests repeat their runs and
 * need more than one order, since a single shuffle may leave the order unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using Renralio.Core.Common;
using Renralio.Core.Common.DbModal;
using Renralio.Core.Common.TestFile;
using Xunit;

namespace Renralio.Tests
{
    public class EngineTests
    {
        /// <summary>
        /// 'q' gives the values 'qa' to 'qd' with Pvalues '1' to '4'; FixApos4 false is what keeps
        /// 'qd' in slot 4 in the mixing tests.
        /// </summary>
        private static TempQuestionTable Question(string name)
        {
            return new TempQuestionTable
            {
                QName = name, ContentType = 1, Complexity = 1, NAnswer = 4,
                Avalue1 = name + "a", Avalue2 = name + "b", Avalue3 = name + "c", Avalue4 = name + "d",
                Pvalue1 = "1", Pvalue2 = "2", Pvalue3 = "3", Pvalue4 = "4",
                Acorrect2 = true, FixApos4 = false, CorrectPos = "b"
            };
        }

        private static TempQuestionTable Group(string name, short subs)
        {
            return new TempQuestionTable { QName = name, ContentType = 1, Complexity = 2, NSubtask = subs };
        }

        private static List<TempQuestionTable> Bank()
        {
            return new List<TempQuestionTable>
            {
                Question("q1"), Group("g", 2), Question("g.1"), Question("g.2"), Question("q2"), Question("q3")
            };
        }

        [Fact]
        public void GenerateTestFileKeepsAGroupWhole()
        {
            // Asking for 3 gives five rows: q1, the group counted once and brought in with both
            // sub-questions, and q2.
            TestFileInfo test = Engine.GenerateTestFile(Bank(), 3);

            Assert.Equal(new[] { "q1", "g", "g.1", "g.2", "q2" }, test.Questions.Select(q => q.QName));
        }

        [Fact]
        public void MixingMovesGroupsWholeAndNeverTouchesTheInput()
        {
            TestFileInfo test = new TestFileInfo { Questions = Bank() };
            HashSet<string> orders = new HashSet<string>();
            for (int i = 0; i < 40; i++)
            {
                List<TempQuestionTable> mixed = Engine.MixerTestFile(test, true, true);
                List<string> names = mixed.Select(q => q.QName).ToList();
                orders.Add(string.Join(",", names));
                Assert.Equal(6, mixed.Count);
                Assert.Equal(new[] { "g", "g.1", "g.2" }, names.Skip(names.IndexOf("g")).Take(3));
                // No returned row is an object from test.Questions, so the mixer works on copies.
                Assert.DoesNotContain(mixed, q => test.Questions.Contains(q));
            }
            Assert.True(orders.Count > 1);
            Assert.Equal(new[] { "q1", "g", "g.1", "g.2", "q2", "q3" }, test.Questions.Select(q => q.QName));
        }

        [Fact]
        public void MixingAnswersKeepsFixedAndOptionallyCorrectAnswersAndCarriesFlagsAlong()
        {
            TestFileInfo test = new TestFileInfo { Questions = new List<TempQuestionTable> { Question("q") } };
            HashSet<string> orders = new HashSet<string>();
            for (int i = 0; i < 40; i++)
            {
                TempQuestionTable q = Engine.MixerTestFile(test, true, false)[0];
                string[] values = { q.Avalue1, q.Avalue2, q.Avalue3 };
                bool[] correct = { q.Acorrect1, q.Acorrect2, q.Acorrect3 };
                string[] pairs = { q.Pvalue1, q.Pvalue2, q.Pvalue3 };
                orders.Add(string.Join(",", values));
                Assert.Equal("qd", q.Avalue4);
                Assert.False(q.FixApos4);
                Assert.Equal(new[] { "qa", "qb", "qc" }, values.OrderBy(v => v));
                for (int slot = 0; slot < 3; slot++)
                {
                    Assert.Equal(values[slot] == "qb", correct[slot]);
                    // Each Pvalue follows its value: 'qc' must sit beside '3', worked as 'c' - 'a'
                    // + '1'.
                    Assert.Equal(((char)(values[slot][1] - 'a' + '1')).ToString(), pairs[slot]);
                }
                // CorrectPos is recomputed from where 'qb' lands, so index 2 gives 'c'.
                Assert.Equal(((char)('a' + System.Array.IndexOf(values, "qb"))).ToString(), q.CorrectPos);
            }
            Assert.True(orders.Count > 1);

            // Without mixing the correct answers they keep their places too.
            orders.Clear();
            for (int i = 0; i < 20; i++)
            {
                TempQuestionTable q = Engine.MixerTestFile(test, false, false)[0];
                // With the first flag false, 'qb' keeps slot 2 and CorrectPos stays 'b', while
                // 'qa' and 'qc' may still swap, as 'qc,qb,qa' must show up within 20 runs.
                Assert.Equal(new[] { "qb", "qd" }, new[] { q.Avalue2, q.Avalue4 });
                Assert.True(q.Acorrect2);
                Assert.Equal("b", q.CorrectPos);
                orders.Add(q.Avalue1 + "," + q.Avalue2 + "," + q.Avalue3);
            }
            Assert.Contains("qc,qb,qa", orders);
        }
    }
}
