/*
 * Builds plans from generated dictionaries and checks how lsclass splits words into lessons,
 * shuffles them, saves and reloads plan files, makes multiple-choice questions, tracks progress
 * and parses tags. Each test makes its own temporary files. Word wN is always paired with
 * definition dN, so pairings can be checked after shuffling.
 */
using System;
using System.IO;
using System.Linq;
using WindowsApplication1;
using Xunit;

namespace tests
{
    /// <summary>
    /// The plan jobs of lsclass, on dictionaries and plan files in the temporary folder.
    /// </summary>
    public class lsclasstests
    {
        /// <summary>
        /// Writes a dictionary of words w1..wn with definitions d1..dn and gives its path.
        /// </summary>
        private static string dictionary(int n)
        {
            string path = Path.GetTempFileName();
            // Each line carries one word, type and definition in the tag format the plan
            // constructor reads.
            File.WriteAllLines(path, Enumerable.Range(1, n).Select(i => "<word>w" + i + "</word><type>noun</type><deff>d" + i + "</deff>"));
            return path;
        }

        private static lsclass newPlan(int rnd)
        {
            // The saveThenLoad test shows how the arguments map to getters: name, words per lesson
            // 10, the three memory cycle counts 3, 4 and 5, test cycles 2, incorrect cycles 1,
            // order type, the default flag (1 reads back as true), last lesson 0, the dictionary
            // name, and the dictionary path.
            return new lsclass("plan", 10, 3, 4, 5, 2, 1, rnd, 1, 0, "dict", dictionary(23));
        }

        private static void assertSplit(lsclass plan)
        {
            Assert.Equal(3, plan.getLessonsCount());
            // At 10 words per lesson, 23 words split into lessons of 10, 10 and the remaining 3.
            Assert.Equal(new[] { 10, 10, 3 }, plan.getLessons().Select(l => l.getScreens().Length));
            Assert.Equal(new[] { "Lesson: 1", "Lesson: 2", "Lesson: 3" }, plan.getLessons().Select(l => l.getName()));
            Assert.All(plan.getLessons(), l => Assert.Equal(new double[] { 0 }, l.getPerf()));
            Assert.Equal(23, plan.getTotalWordCount());
        }

        [Fact]
        public void newPlanInDictionaryOrder()
        {
            lsclass plan = newPlan(0);
            assertSplit(plan);
            var words = plan.getLessons().SelectMany(l => l.getScreens()).Select(s => s.getCorWord());
            Assert.Equal(Enumerable.Range(1, 23).Select(i => "w" + i), words);
            // Lesson index 2 is the short last lesson, so its exact count is 3, not 10.
            Assert.Equal(3, plan.getWPL_Exact(2));
        }

        [Fact]
        public void newPlanInRandomOrder()
        {
            lsclass plan = newPlan(1);
            assertSplit(plan);
            var screens = plan.getLessons().SelectMany(l => l.getScreens()).ToList();
            // Random order only changes the sequence, so both lists are sorted before being
            // compared.
            Assert.Equal(Enumerable.Range(1, 23).Select(i => "w" + i).OrderBy(w => w), screens.Select(s => s.getCorWord()).OrderBy(w => w));
            // Shuffling moves whole screens, so each word keeps its own definition.
            Assert.All(screens, s => Assert.Equal("d" + s.getCorWord().Substring(1), s.getCorDef()));
        }

        [Fact]
        public void saveThenLoad()
        {
            lsclass plan = newPlan(0);
            // A two-value performance history on one lesson checks that more than the initial zero
            // survives saving.
            plan.getLessons()[1].setPerf(new double[] { 0, 0.5 });
            string file = Path.GetTempFileName();
            plan.toFile(file);
            lsclass loaded = new lsclass(file);
            // The plan remembers the file it was loaded from, so toFile with no path at the end
            // writes back there.
            Assert.Equal(file, loaded.getOriginLoc());
            Assert.Equal(new object[] { "plan", 10, 3, 4, 5, 2, 1, 0, true, 0, "dict" },
                new object[] { loaded.getName(), loaded.getWPL(), loaded.getMem1Cycles(), loaded.getMem2Cycles(), loaded.getMem3Cycles(), loaded.getTestCycles(), loaded.getIncorCycles(), loaded.getOrderType(), loaded.isDefault(), loaded.getLastLesson(), loaded.getDictUsed() });
            Assert.Equal(23, loaded.getTotalWordCount());
            Assert.Equal(plan.getLessons().Select(l => l.getName()), loaded.getLessons().Select(l => l.getName()));
            Assert.Equal(new double[] { 0, 0.5 }, loaded.getLessons()[1].getPerf());
            // Lessons loaded from a file get the location "reserved".
            Assert.Equal("reserved", loaded.getLessons()[2].getLocation());
            Assert.Equal(plan.getLessons().SelectMany(l => l.getScreens()).Select(s => s.getCorWord() + "=" + s.getCorDef()),
                loaded.getLessons().SelectMany(l => l.getScreens()).Select(s => s.getCorWord() + "=" + s.getCorDef()));
            Assert.Equal("plan", lsclass.stripLName(file));
            // These static readers take the name and the default flag straight from the file; the
            // flag comes back as the text "1".
            Assert.Equal("1", lsclass.stripDefault(file));

            loaded.setName("renamed");
            loaded.toFile();
            Assert.Equal("renamed", new lsclass(file).getName());
        }

        [Fact]
        public void loadWithEmptyWordsPerLessonFails()
        {
            string file = Path.GetTempFileName();
            newPlan(0).toFile(file);
            File.WriteAllText(file, File.ReadAllText(file).Replace("<WORDS_PER_L>10</WORDS_PER_L>", "<WORDS_PER_L></WORDS_PER_L>"));
            // An empty words-per-lesson tag makes loading throw instead of falling back to a
            // value.
            Assert.Throws<FormatException>(() => new lsclass(file));
        }

        [Fact]
        public void multipleChoiceWordsAndDefinitions()
        {
            lsclass plan = newPlan(0);
            // Lesson 1 holds w11 to w20 in dictionary order, so its screen at index 2 is w13.
            string[] words = plan.getMltplWords(1, 2);
            string[] defns = plan.getMltplDefns(1, 2);
            Assert.Equal(5, words.Distinct().Count());
            Assert.Equal(5, defns.Distinct().Count());
            Assert.Contains("w13", words);
            Assert.Contains("d13", defns);
            Assert.True(plan.chkAnswrWords(1, 2, "w13"));
            Assert.True(plan.chkAnswrDefns(1, 2, "d13"));
            Assert.False(plan.chkAnswrWords(1, 2, words.First(w => w != "w13")));
            Assert.False(plan.chkAnswrDefns(1, 2, defns.First(d => d != "d13")));
            // Screen 0 of lesson 0 is w1, so a right answer for another screen is rejected.
            Assert.False(plan.chkAnswrWords(0, 0, "w13"));
            Assert.False(plan.chkAnswrDefns(0, 0, "d13"));

            // A plan of three words still gives five choices, holding each word once or more.
            lsclass small = new lsclass("small", 10, 3, 4, 5, 2, 1, 0, 1, 0, "dict", dictionary(3));
            var choices = System.Threading.Tasks.Task.Run(() => new[] { small.getMltplWords(0, 1), small.getMltplDefns(0, 1) });
            // The ten-second limit makes a stall in choosing fail this test instead of blocking
            // the run.
            Assert.True(choices.Wait(TimeSpan.FromSeconds(10)));
            Assert.All(choices.Result, c => Assert.Equal(5, c.Length));
            Assert.Equal(new[] { "w1", "w2", "w3" }, choices.Result[0].Distinct().OrderBy(w => w));
            Assert.Equal(new[] { "d1", "d2", "d3" }, choices.Result[1].Distinct().OrderBy(d => d));
        }

        [Fact]
        public void progress()
        {
            lsclass plan = newPlan(0);
            plan.setLastLesson(1);
            Assert.Equal(1, plan.getLastLesson());
            Assert.Equal(10, plan.getWordsCompleted());
            plan.setLastLesson(7);
            // Seven is past the last lesson, so it is held at index 2, giving 2 × 10 = 20 words
            // completed.
            Assert.Equal(2, plan.getLastLesson());
            Assert.Equal(20, plan.getWordsCompleted());
            plan.setWPL(15);
            // Two lessons at 15 would be 30, but the result stays at the plan's 23 words.
            Assert.Equal(23, plan.getWordsCompleted());
        }

        [Fact]
        public void tagHelpers()
        {
            Assert.Equal("cat", lsclass.getContents("<W>", "</W>", "<W>cat</W>"));
            // A missing tag pair gives an empty string.
            Assert.Equal("", lsclass.getContents("<W>", "</W>", "<D>cat</D>"));
            Assert.Equal("<D>dog</D>", lsclass.getRemains("<W>", "</W>", "<W>cat</W><D>dog</D>"));
            // With no opening tag found, the remainder is empty, not the whole text.
            Assert.Equal("", lsclass.getRemains("<W>", "</W>", "<D>cat</D><D>dog</D>"));
            Assert.Equal(3, lsclass.countInstances("<W>", "</W>", "<W>a</W><W>b</W>x<W>c</W>"));
            // An opening tag without its closing tag is not counted.
            Assert.Equal(0, lsclass.countInstances("<W>", "</W>", "<W>a"));
        }
    }
}
