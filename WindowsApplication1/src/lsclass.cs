/*
 * Holds a vocabulary learning plan: its settings (words per lesson, cycle counts, order flag,
 * default flag, last lesson, dictionary name) and an array of lessons, each with a name, location,
 * performance scores and word/definition screens. A plan is built in one of two ways: by parsing a
 * tag-delimited text file, or from a dictionary file with one word/type/definition per line, which
 * the new-plan constructor splits into lessons of wpl words, optionally shuffled. toFile writes
 * the same tag layout, in the same field order, that the file constructor reads, so a saved plan
 * can be loaded again. The static helpers getContents, getRemains and countInstances do all
 * parsing by first-occurrence string search. Quiz code uses chkAnswr* and getMltpl* to check
 * answers and to build five-option choices.
 */
using System;
using System.Linq;

namespace WindowsApplication1
{
    public class lsclass
    {
        /// <summary>
        /// Words per lesson. It sets lesson sizes only when the new-plan constructor groups words;
        /// getWordsCompleted also multiplies by it.
        /// </summary>
        private int wpl;
        private int mem1cycles;
        private int mem2cycles;
        private int mem3cycles;
        private int testcycles;
        private int incorcycles;
        private int random_order;
        private int default_plan;
        /// <summary>
        /// Index of the last lesson reached; setLastLesson clamps it to the last valid lesson
        /// index.
        /// </summary>
        private int last_lesson;
        /// <summary>
        /// Lessons in plan order; every lesson and quiz accessor indexes into this array.
        /// </summary>
        private lessclass[] lc;
        /// <summary>
        /// Path the plan was loaded from; the parameterless toFile writes back to it.
        /// </summary>
        private string originating_loc;
        /// <summary>
        /// Number of lines in the dictionary file, and so the length of words, types and defns.
        /// </summary>
        private int pair_count;
        /// <summary>
        /// Lesson count computed by the new-plan constructor, the ceiling of pair_count divided by
        /// wpl.
        /// </summary>
        private int lessons_temp;
        /// <summary>
        /// words, defns and types are parallel arrays filled by readDictionary, one entry per
        /// dictionary line.
        /// </summary>
        private string[] words;
        private string[] defns;
        private string[] types;
        /// <summary>
        /// Total number of screens: counted screen by screen when loading a file, or set to the
        /// dictionary line count for a new plan.
        /// </summary>
        private int w_count;
        private string dictionary_used;
        private string name = "";
        /// <summary>
        /// Opening tags kept parallel to end_identif; code refers to tags only by index (8 is a
        /// lesson block, 15 a screen, 16 a word, 17 a definition), so both arrays must keep the
        /// same order.
        /// </summary>
        private string[] beg_identif = { "<LGROUP>", "<NAME>", "<WORDS_PER_L>", "<MEM_1_CYCLES>", "<MEM_2_CYCLES>", "<MEM_3_CYCLES>", "<TEST_CYCLES>", "<STORE_INCOR>", "<LNAME>", "<LOCATION>", "<PERFORMANCE>", "<RANDOM>", "<DEFAULT_LESSON>", "<LAST_LESSON>", "<WORDS>", "<SCREEN>", "<W>", "<D>","<DICTNAME>"};
        private string[] end_identif = { "</LGROUP>", "</NAME>", "</WORDS_PER_L>", "</MEM_1_CYCLES>", "</MEM_2_CYCLES>", "</MEM_3_CYCLES>", "</TEST_CYCLES>", "</STORE_INCOR>", "</LNAME>", "</LOCATION>", "</PERFORMANCE>", "</RANDOM>", "</DEFAULT_LESSON>", "</LAST_LESSON>", "</WORDS>", "</SCREEN>", "</W>", "</D>", "</DICTNAME>" };

        public lsclass(string rootfloc)
        {
            w_count = 0;
            // The whole file is read into memory and closed before any parsing starts.
            System.IO.TextReader nou_fisier_cuv = new System.IO.StreamReader(rootfloc);
            originating_loc = rootfloc;
            string temp = "";
            temp = nou_fisier_cuv.ReadToEnd();
            nou_fisier_cuv.Close();
            // carry starts as the body of the outer group. Each getContents/getRemains pair reads
            // one field and then cuts carry just past that field's closing tag, so the fields must
            // appear in exactly this order. If a tag is missing, getContents gives "", which
            // Int16.Parse rejects with a FormatException; a missing DICTNAME empties carry, and
            // then no lessons load.
            string carry = getContents(beg_identif[0], end_identif[0], temp);
            name = getContents(beg_identif[1], end_identif[1], carry);
            carry = getRemains(beg_identif[1], end_identif[1], carry);
            // Int16.Parse limits every numeric setting to -32768..32767; larger values throw an
            // OverflowException.
            wpl = Int16.Parse(getContents(beg_identif[2], end_identif[2], carry));
            carry = getRemains(beg_identif[2], end_identif[2], carry);
            mem1cycles = Int16.Parse(getContents(beg_identif[3], end_identif[3], carry));
            carry = getRemains(beg_identif[3], end_identif[3], carry);
            mem2cycles = Int16.Parse(getContents(beg_identif[4], end_identif[4], carry));
            carry = getRemains(beg_identif[4], end_identif[4], carry);
            mem3cycles = Int16.Parse(getContents(beg_identif[5], end_identif[5], carry));
            carry = getRemains(beg_identif[5], end_identif[5], carry);
            testcycles = Int16.Parse(getContents(beg_identif[6], end_identif[6], carry));
            carry = getRemains(beg_identif[6], end_identif[6], carry);
            incorcycles = Int16.Parse(getContents(beg_identif[7], end_identif[7], carry));
            carry = getRemains(beg_identif[7], end_identif[7], carry);
            random_order = Int16.Parse(getContents(beg_identif[11], end_identif[11], carry));
            carry = getRemains(beg_identif[11], end_identif[11], carry);
            default_plan = Int16.Parse(getContents(beg_identif[12], end_identif[12], carry));
            carry = getRemains(beg_identif[12], end_identif[12], carry);
            last_lesson = Int16.Parse(getContents(beg_identif[13], end_identif[13], carry));
            carry = getRemains(beg_identif[13], end_identif[13], carry);
            dictionary_used = getContents(beg_identif[18], end_identif[18], carry);
            carry = getRemains(beg_identif[18], end_identif[18], carry);
            // Once all settings are cut away, carry holds only lesson blocks, so counting LNAME
            // pairs gives the lesson array size up front.
            int nc = 0;
            nc = countInstances(beg_identif[8], end_identif[8], carry);
            lc = new lessclass[nc];
            string tlc = "";
                for (int num_less = 0; num_less < nc; num_less++)
                {
                    // tlc is always the first lesson block left in carry; the getRemains at the
                    // end of the loop body drops that block so the next pass sees the next lesson.
                    tlc = getContents(beg_identif[8], end_identif[8], carry);
                    lc[num_less] = new lessclass();
                    // Inside a lesson block, the first NAME is the lesson's own name, because the
                    // plan name was already cut from carry.
                    lc[num_less].setName(getContents(beg_identif[1], end_identif[1], tlc));
                    tlc = getRemains(beg_identif[1], end_identif[1], tlc);
                    lc[num_less].setLocation(getContents(beg_identif[9], end_identif[9], tlc));
                    tlc = getRemains(beg_identif[9], end_identif[9], tlc);
                    int num_perfs = 0;
                    // The performance count is taken before the loop because each pass trims tlc
                    // past one PERFORMANCE entry.
                    num_perfs = countInstances(beg_identif[10],end_identif[10],tlc);
                    double[] performances = new double[num_perfs];
                    for (int num_ps = 0; num_ps < num_perfs; num_ps++)
                    {
                        // double.Parse uses the current culture, so the file must be read under a
                        // culture whose decimal separator matches the one toFile used when
                        // writing.
                        performances[num_ps] = double.Parse(getContents(beg_identif[10], end_identif[10], tlc));
                        tlc = getRemains(beg_identif[10], end_identif[10], tlc);
                    }
                    lc[num_less].setPerf(performances);
                    string tl = "";
                    // tl is the WORDS body; screens are counted and read only within it.
                    tl = getContents(beg_identif[14], end_identif[14], tlc);
                    int nt = 0;
                    nt = countInstances(beg_identif[15], end_identif[15], tl);
                    string temp_scr = tl;
                    string temp_scr2 = "";
                    screen[] screens = new screen[nt];
                    for (int num_scr = 0; num_scr < nt; num_scr++)
                    {
                        temp_scr2 = "";
                        temp_scr2 = getContents(beg_identif[15], end_identif[15], temp_scr);
                        string word = getContents(beg_identif[16], end_identif[16], temp_scr2);
                        temp_scr2 = getRemains(beg_identif[16], end_identif[16], temp_scr2);
                        string defn = getContents(beg_identif[17], end_identif[17], temp_scr2);
                        temp_scr2 = getRemains(beg_identif[17], end_identif[17], temp_scr2);
                        screens[num_scr] = new screen(word, defn);
                        // w_count grows by one per screen across all lessons; for example, lessons
                        // with 5, 5 and 3 screens give 13.
                        w_count++;
                        // Advances past the screen just read so the next getContents finds the
                        // following SCREEN.
                        temp_scr = getRemains(beg_identif[15], end_identif[15],temp_scr);
                    }
                    lc[num_less].setScreens(screens);
                    carry = getRemains(beg_identif[8], end_identif[8], carry);
                }
        }
        /// <summary>
        /// Leaves every field unset, including lc, so accessors that use lessons need a plan built
        /// by another constructor.
        /// </summary>
        public lsclass()
        {

        }
        /// <summary>
        /// Reads the dictionary in two passes: the first counts lines to size the parallel arrays,
        /// the second fills them.
        /// </summary>
        public void readDictionary(string dict_loc)
        {
            pair_count = 0;
            string line;
            System.IO.TextReader nou_dict = new System.IO.StreamReader(dict_loc);
            while ((line = nou_dict.ReadLine()) != null)
            {
                // Every line counts as an entry, blank ones included; a blank line yields empty
                // strings in all three arrays.
                pair_count++;
            }
            nou_dict.Close();
            words = new string[pair_count];
            types = new string[pair_count];
            defns = new string[pair_count];
            // For a new plan, the total word count is simply the number of dictionary lines.
            w_count = pair_count;
            int c = 0;
            nou_dict = new System.IO.StreamReader(dict_loc);
            while ((line = nou_dict.ReadLine()) != null)
            {
                // Each line must hold its own word, type and deff tags; a line missing a tag, or
                // no longer than the two tags together, stores "" for that part.
                words[c] = getContents("<word>", "</word>", line);
                types[c] = getContents("<type>", "</type>", line);
                defns[c] = getContents("<deff>", "</deff>", line);
                c++;
            }
            nou_dict.Close();
        }
        /// <summary>
        /// Builds a new plan from a dictionary: it stores the settings, loads every entry, then
        /// splits the entries into consecutive lessons of wpl screens. It never sets
        /// originating_loc, so setOrigin or setOriginLoc must be called before the parameterless
        /// toFile.
        /// </summary>
        public lsclass(string _name, int _word_pl, int _mem1, int _mem2, int _mem3, int _test, int _s_inc, int _rnd, int _def, int _lastl,string _dused, string _master_db_loc)//constructor pentru planuri de invatare noi.
        {
            name = _name;
            wpl = _word_pl;
            mem1cycles =_mem1;
            mem2cycles =_mem2;
            mem3cycles =_mem3;
            testcycles = _test;
            incorcycles = _s_inc;
            random_order=_rnd;
            default_plan=_def;
            last_lesson=_lastl;
            dictionary_used = _dused;
            readDictionary(_master_db_loc);
            Random lsrnd = new Random();
            // random_order 0 keeps dictionary order; any other value takes the shuffled branch
            // below.
            if (random_order == 0)
            {
                // The lesson count is the ceiling of entries divided by wpl: 23 entries with wpl 5
                // gives 4.6, so 5 lessons; 20 entries gives exactly 4.
                double cd = (double)pair_count / wpl;
                if ((int)cd == cd)
                {
                    lessons_temp = (int)cd;
                }
                else
                {
                    lessons_temp = (int)cd + 1;
                }
                screen[] all_words = new screen[pair_count];
                lc = new lessclass[lessons_temp];
                for (int cct = 0; cct < pair_count; cct++)
                {
                    all_words[cct] = new screen(words[cct], defns[cct]);
                }
                int ato_w = 0;
                for (int t = 0; t < lessons_temp; t++)
                {
                    screen[] less_temp;
                    // Only the last lesson can be short. With 23 entries and wpl 5, lesson t=4 has
                    // (4+1)*5=25 > 23, so it gets 23-20=3 screens; the other two branches both
                    // give a full wpl.
                    if ((t + 1) * wpl > pair_count)
                    {
                        less_temp = new screen[pair_count - t * wpl];
                    }
                    else if ((t + 1) * wpl < pair_count)
                    {
                        less_temp = new screen[wpl];
                    }
                    else
                    {
                        less_temp = new screen[wpl];
                    }
                    // ato_w carries on across lessons, so each entry goes into exactly one lesson
                    // in order, and the loop stops early when the entries run out.
                    for (int fts = 0; fts < wpl && ato_w < pair_count; fts++)
                    {
                        less_temp[fts] = all_words[ato_w++];
                    }
                    // New lessons get a fixed location of "reserved" and a single performance
                    // score of 0, which toFile then writes out like loaded data.
                    lc[t] = new lessclass("Lesson: "+(t+1), "reserved");
                    double[] performances = new double[1];
                    performances[0] = 0;
                    lc[t].setPerf(performances);
                    lc[t].setScreens(less_temp);
                }
            }
            else
            {
                int r1;
                string temp_tvw;
                string temp_tvd;
                // Each index is swapped with a random index in the whole range, moving word and
                // definition together so every pair stays matched.
                for (int ddd = 0; ddd < pair_count; ddd++)
                {
                    r1 = lsrnd.Next(0, pair_count);
                    temp_tvw = words[ddd];
                    temp_tvd = defns[ddd];
                    words[ddd] = words[r1];
                    defns[ddd] = defns[r1];
                    words[r1] = temp_tvw;
                    defns[r1] = temp_tvd;
                }
                // From here on, grouping is the same as in the ordered branch, now applied to the
                // shuffled arrays.
                double cd = (double)pair_count / wpl;
                if ((int)cd == cd)
                {
                    lessons_temp = (int)cd;
                }
                else
                {
                    lessons_temp = (int)cd + 1;
                }
                screen[] all_words = new screen[pair_count];
                lc = new lessclass[lessons_temp];
                for (int cct = 0; cct < pair_count; cct++)
                {
                    all_words[cct] = new screen(words[cct], defns[cct]);
                }
                int ato_w = 0;
                for (int t = 0; t < lessons_temp; t++)
                {
                    screen[] less_temp;
                    if ((t + 1) * wpl > pair_count)
                    {
                        less_temp = new screen[pair_count - t * wpl];
                    }
                    else if ((t + 1) * wpl < pair_count)
                    {
                        less_temp = new screen[wpl];
                    }
                    else
                    {
                        less_temp = new screen[wpl];
                    }
                    for (int fts = 0; fts < wpl && ato_w < pair_count; fts++)
                    {
                        less_temp[fts] = all_words[ato_w++];   
                    }
                    lc[t] = new lessclass("Lesson: " + (t + 1), "reserved");
                    double[] performances = new double[1];
                    performances[0] = 0;
                    lc[t].setPerf(performances);
                    lc[t].setScreens(less_temp);
                }
            }
        }
        /// <summary>
        /// Writes the settings and each lesson's name, location, scores, words and definitions to
        /// the console, one value per line; random_order is printed after last_lesson and the
        /// dictionary name is not printed.
        /// </summary>
        public void toScreen()
        {
            Console.WriteLine(name);
            Console.WriteLine(wpl);
            Console.WriteLine(mem1cycles);
            Console.WriteLine(mem2cycles);
            Console.WriteLine(mem3cycles);
            Console.WriteLine(testcycles);
            Console.WriteLine(incorcycles);
            Console.WriteLine(default_plan);
            Console.WriteLine(last_lesson);
            Console.WriteLine(random_order);
            for (int i = 0; i < lc.Length; i++)
            {
                Console.WriteLine(lc[i].getName());
                Console.WriteLine(lc[i].getLocation());
                for (int j = 0; j < lc[i].getPerf().Length; j++)
                {
                    Console.WriteLine(lc[i].getPerf()[j]);
                }
                for (int j = 0; j < lc[i].getScreens().Length; j++)
                {
                    Console.WriteLine(lc[i].getScreens()[j].getCorWord());
                    Console.WriteLine(lc[i].getScreens()[j].getCorDef());
                }
            }
        }
        public void setOrigin(string ori)
        {
            originating_loc = ori;
        }
        /// <summary>
        /// Saves to the path the plan was loaded from or last set with setOrigin/setOriginLoc.
        /// </summary>
        public void toFile()
        {
            toFile(originating_loc);
        }
        public void toFile(string dfname)
        {
            // StreamWriter creates the file or overwrites an existing one completely.
            System.IO.TextWriter file_writer_tw = new System.IO.StreamWriter(dfname);
            string total_sp = "";
            // Fields are appended in the same order the file constructor reads them; changing this
            // order breaks loading, since the reader consumes fields one after another. apIdentif
            // adds each as "<TAG>value</TAG>" followed by a newline.
            total_sp = apIdentif(beg_identif[1], end_identif[1], total_sp, name);
            total_sp = apIdentif(beg_identif[2], end_identif[2], total_sp, wpl);
            total_sp = apIdentif(beg_identif[3], end_identif[3], total_sp, mem1cycles);
            total_sp = apIdentif(beg_identif[4], end_identif[4], total_sp, mem2cycles);
            total_sp = apIdentif(beg_identif[5], end_identif[5], total_sp, mem3cycles);
            total_sp = apIdentif(beg_identif[6], end_identif[6], total_sp, testcycles);
            total_sp = apIdentif(beg_identif[7], end_identif[7], total_sp, incorcycles);
            total_sp = apIdentif(beg_identif[11], end_identif[11], total_sp, random_order);
            total_sp = apIdentif(beg_identif[12], end_identif[12], total_sp, default_plan);
            total_sp = apIdentif(beg_identif[13], end_identif[13], total_sp, last_lesson);
            total_sp = apIdentif(beg_identif[18], end_identif[18], total_sp, dictionary_used);
            string sb_tl = "";
            for (int i = 0; i < lc.Length; i++)
            {
                string lt = "";
                lt = apIdentif(beg_identif[1], end_identif[1], lt, lc[i].getName());
                lt = apIdentif(beg_identif[9], end_identif[9], lt, lc[i].getLocation());
                for (int j = 0; j < lc[i].getPerf().Length; j++)
                {
                    // Every performance score of the lesson gets its own PERFORMANCE entry,
                    // written with the current culture's number format.
                    lt = apIdentif(beg_identif[10], end_identif[10], lt, lc[i].getPerf()[j]);
                }
                string tl = "";
                for (int j = 0; j < lc[i].getScreens().Length; j++)
                {
                    string tsc = "";
                    tsc = apIdentif(beg_identif[16], end_identif[16], tsc, lc[i].getScreens()[j].getCorWord());
                    tsc = apIdentif(beg_identif[17], end_identif[17], tsc, lc[i].getScreens()[j].getCorDef());
                    // For word "cat" and definition "x", a screen becomes
                    // "<SCREEN>\n<W>cat</W>\n<D>x</D>\n</SCREEN>\n". Words and definitions must
                    // not contain these tag strings, or the reader would cut them short.
                    tsc = srIdentif(beg_identif[15], end_identif[15], tsc);
                    tl += tsc;
                }
                tl = srIdentif(beg_identif[14], end_identif[14], tl);
                lt += tl;
                lt = srIdentif(beg_identif[8], end_identif[8], lt);
                sb_tl += lt;
            }
            total_sp += sb_tl;
            // The header and all lesson blocks are wrapped in the outer group tag that the file
            // constructor reads first.
            total_sp = srIdentif(beg_identif[0], end_identif[0], total_sp);
            file_writer_tw.Write(total_sp);
            file_writer_tw.Close();
        }

        public lessclass [] getLessons()
        {
            return lc;
        }
        public string getName()
        {
            return name;
        }
        public int getWPL()
        {
            return wpl;
        }
        /// <summary>
        /// Returns the real number of screens in lesson les, which is below wpl for a short last
        /// lesson; getScreenCount returns the same value.
        /// </summary>
        public int getWPL_Exact(int les)
        {
            return lc[les].getScreens().Length;
        }
        public int getLessonsCount()
        {
            return lc.Length;
        }
        public int getScreenCount(int les)
        {
            return lc[les].getScreens().Length;
        }
        public int getMem1Cycles()
        {
            return mem1cycles;
        }
        public int getMem2Cycles()
        {
            return mem2cycles;
        }
        public int getMem3Cycles()
        {
            return mem3cycles;
        }
        public int getTestCycles()
        {
            return testcycles;
        }
        public int getIncorCycles()
        {
            return incorcycles;
        }
       
        /// <summary>
        /// Uses case-sensitive ordinal equality against the stored word; wsel must not be null and
        /// les/scr_cnt must be valid indexes.
        /// </summary>
        public bool chkAnswrWords(int les,int scr_cnt,string wsel)
        {
            if (wsel.Equals(lc[les].getScreens()[scr_cnt].getCorWord()))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public bool chkAnswrDefns(int les, int scr_cnt, string dsel)
        {
            if (dsel.Equals(lc[les].getScreens()[scr_cnt].getCorDef()))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Returns five options: the correct word for the given screen plus four words drawn at
        /// random from any lesson, then shuffled so the correct one lands at a random slot; callers
        /// recognise it through chkAnswrWords.
        /// </summary>
        public string[] getMltplWords(int les,int scr_cnt)
        {
            Random rr = new Random();
            int rnd_les,rnd_scr;
            string[] tsc = new string[5];
            tsc[0]=lc[les].getScreens()[scr_cnt].getCorWord();
            // If a drawn word matches one already chosen, cs is set to 0 and the loop's ++
            // restarts filling at slot 1. Only as many slots as the plan has distinct words must
            // differ, so a plan of fewer than five distinct words fills the rest with repeats.
            int distinct = lc.SelectMany(l => l.getScreens()).Select(s => s.getCorWord()).Distinct().Count();
            // For example, a plan with 3 distinct words gives distinct=3, so slots 1 and 2 must be
            // new words, which puts all three words among the options, and slots 3 and 4 may
            // repeat.
            for (int cs = 1; cs < 5; cs++)
            {
                rnd_les = rr.Next(0, lc.Length);
                rnd_scr = rr.Next(0, lc[rnd_les].getScreens().Length);
                tsc[cs] =lc[rnd_les].getScreens()[rnd_scr].getCorWord();
                for (int xx = 0; xx < cs; xx++)
                {
                    if (cs < distinct && tsc[cs].Equals(tsc[xx]))
                    {
                        cs = 0;
                    }
                }
            }
            // Each slot is swapped with a random slot from 0 to 4, which moves the correct answer
            // away from slot 0.
            for (int i = 0; i < 5; i++)
            {
                int temp;
                string temp2;
                temp = rr.Next(0, 5);
                temp2 = tsc[i];
                tsc[i] = tsc[temp];
                tsc[temp] = temp2;
            }
            return tsc;
            }
        /// <summary>
        /// Works the same as getMltplWords, but with definitions.
        /// </summary>
        public string[] getMltplDefns(int les, int scr_cnt)
        {
            Random rr = new Random();
            int rnd_les, rnd_scr;
            string[] tsc = new string[5];
            // The correct definition sits in slot 0 until the final swap loop moves it.
            tsc[0] = lc[les].getScreens()[scr_cnt].getCorDef();
            // Counts distinct definitions over every lesson, including the correct one, to decide
            // how many slots must be unique.
            int distinct = lc.SelectMany(l => l.getScreens()).Select(s => s.getCorDef()).Distinct().Count();
            for (int cs = 1; cs < 5; cs++)
            {
                rnd_les = rr.Next(0, lc.Length);
                rnd_scr = rr.Next(0, lc[rnd_les].getScreens().Length);
                tsc[cs] = lc[rnd_les].getScreens()[rnd_scr].getCorDef();
                for (int xx = 0; xx < cs; xx++)
                {
                    if (cs < distinct && tsc[cs].Equals(tsc[xx]))
                    {
                        cs = 0;
                    }
                }
            }
            for (int i = 0; i < 5; i++)
            {
                int temp;
                string temp2;
                temp = rr.Next(0, 5);
                temp2 = tsc[i];
                tsc[i] = tsc[temp];
                tsc[temp] = temp2;
            }
            return tsc;
        }
        public int getLastLesson()
        {
            return last_lesson;
        }
        /// <summary>
        /// Stores les, capped at the last lesson index: with 5 lessons, les 7 is stored as 4.
        /// Values below that, including negatives, are stored unchanged.
        /// </summary>
        public void setLastLesson(int les)
        {
           if (les >= lc.Length - 1)
           {
               last_lesson = lc.Length - 1;
           }
           else
           {
               last_lesson = les;
           }
        }
        /// <summary>
        /// Returns everything after the first closing tag in it, or "" when it is no longer than
        /// both tags together or has no closing tag. The opening tag is not searched for. Example:
        /// getRemains("&lt;W&gt;","&lt;/W&gt;","&lt;W&gt;a&lt;/W&gt;&lt;D&gt;b&lt;/D&gt;") gives
        /// "&lt;D&gt;b&lt;/D&gt;".
        /// </summary>
        public static string getRemains(string op, string cl, string it)
        {
            if (it.Length > op.Length + cl.Length)
            {
                if (it.IndexOf(cl) >= 0)
                {
                    return it.Substring(it.IndexOf(cl) + cl.Length, it.Length - (it.IndexOf(cl) + cl.Length));
                }
                else
                {
                    return "";
                }
            }
            else
            {
                return "";
            }


        }
        /// <summary>
        /// Counts tag pairs by repeatedly cutting the text past the next closing tag while both
        /// tags are still present. Example: "&lt;P&gt;1&lt;/P&gt;&lt;P&gt;2&lt;/P&gt;" gives 2;
        /// text with only a closing tag gives 0.
        /// </summary>
        public static int countInstances(string op, string cl, string it)
        {
            int ret = 0;
            string loop = it;
            int p1, p2;
            p1 = loop.IndexOf(op);
            p2 = loop.IndexOf(cl);
            while (p1 >= 0 && p2 >= 0)
            {
                loop = getRemains(op, cl, loop);
                p1 = loop.IndexOf(op);
                p2 = loop.IndexOf(cl);
                ret++;
            }
            return ret;
        }
        /// <summary>
        /// Reads only the plan name from a saved file without building the whole plan; the first
        /// NAME in the file is the plan's own, because toFile writes it before any lesson.
        /// </summary>
        public static string stripLName(string fname)
        {
            System.IO.TextReader nou_fisier_cuv = new System.IO.StreamReader(fname);
            string temp = "";
            temp = nou_fisier_cuv.ReadToEnd();
            nou_fisier_cuv.Close();
            return getContents("<NAME>", "</NAME>", temp);     
        }
        /// <summary>
        /// Reads only the DEFAULT_LESSON value, as text, from a saved plan file.
        /// </summary>
        public static string stripDefault(string fname)
        {
            System.IO.TextReader nou_fisier_cuv = new System.IO.StreamReader(fname);
            string temp = "";
            temp = nou_fisier_cuv.ReadToEnd();
            nou_fisier_cuv.Close();
            return getContents("<DEFAULT_LESSON>", "</DEFAULT_LESSON>", temp);     
        }
        /// <summary>
        /// Wraps it in a block: opening tag and newline, the content, then closing tag and newline.
        /// </summary>
        public static string srIdentif(string op, string cl, string it)
        {
            return (op + "\n" + it + cl + "\n");
        }
        /// <summary>
        /// Appends one tagged value line to it; vari must not be null, since ToString is called on
        /// it.
        /// </summary>
        public static string apIdentif(string op, string cl, string it, Object vari)
        {
            return (it + op + vari.ToString() + cl + "\n");
        }
        /// <summary>
        /// Puts the tagged value in front of it, with no newline:
        /// abIdentif("&lt;W&gt;","&lt;/W&gt;","rest","a") gives "&lt;W&gt;a&lt;/W&gt;rest".
        /// </summary>
        public static string abIdentif(string op, string cl, string it, Object vari)
        {
            return (op + vari.ToString() + cl + it);
        }
        /// <summary>
        /// Returns the text between the first opening tag and the first closing tag. Example:
        /// getContents("&lt;W&gt;","&lt;/W&gt;","&lt;W&gt;cat&lt;/W&gt;&lt;D&gt;x&lt;/D&gt;") gives
        /// "cat". A missing tag, or text no longer than both tags together (so
        /// "&lt;W&gt;&lt;/W&gt;" too), gives "". The first closing tag must come after the first
        /// opening tag, or Substring gets a negative length and throws.
        /// </summary>
        public static string getContents(string op, string cl, string it)
        {
            if (it.Length > op.Length + cl.Length)
            {
                if (it.IndexOf(op) >= 0 && it.IndexOf(cl) >= 0)
                {
                    return it.Substring(it.IndexOf(op) + op.Length, it.IndexOf(cl) - it.IndexOf(op) - op.Length);
                }
                else
                {
                    return "";
                }
            }
            else
            {
                return "";
            }

        }
        public int getTotalWordCount()
        {
            return w_count;
        }
        public int getOrderType()
        {
            return random_order;
        }
        /// <summary>
        /// Only default_plan value 1 counts as default; any other value returns false.
        /// </summary>
        public bool isDefault()
        {
            if (default_plan == 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Estimates the words done as last_lesson*wpl, capped at the total: with wpl 5 and 23
        /// words, last_lesson 3 gives 15 and last_lesson 5 gives 25, which is capped to 23.
        /// </summary>
        public int getWordsCompleted()
        {
            int wct=last_lesson*wpl;
            if (wct > w_count)
            {
                return w_count;
            }
            else
            {
                return wct;
            }
        }
        public string getOriginLoc()
        {
            return originating_loc;
        }
        public void setName(string na)
        {
            name = na;
        }
        public void setMem1(int m1)
        {
            mem1cycles = m1;
        }
        public void setMem2(int m2)
        {
            mem2cycles = m2;
        }
        public void setMem3(int m3)
        {
            mem3cycles = m3;
        }
        public void setTest(int te)
        {
            testcycles = te;
        }
        public void setDefault(int dp)
        {
            default_plan = dp;
        }
        public void setRandom(int rn)
        {
            random_order = rn;
        }
        /// <summary>
        /// Changes only the stored setting; lessons already built keep their screen counts, but
        /// getWordsCompleted and toFile use the new value.
        /// </summary>
        public void setWPL(int w)
        {
            wpl = w;
        }
        public string getDictUsed()
        {
            return dictionary_used;
        }
        /// <summary>
        /// Only stores the name, which toFile writes out; no dictionary is loaded here.
        /// </summary>
        public void setDictUser(string du)
        {
            dictionary_used=du;
        }
        public void setOriginLoc(string dl)
        {
            originating_loc = dl;
        }
    }
}
