/*
 * Keeps licensing state in files: a counter file at the root of C: whose length halves on each
 * roll, the working directory's creation date for a seven-day window, and a two-line license.txt
 * in the working directory. A license counts as activated when that file exists and its second
 * number is a multiple of 211. Otherwise the program is in trial, which stays valid while the
 * counter file holds more than two characters.
 */
using System;
using System.IO;

namespace lslibc
{
    public class actions
    {
        public actions()
        {
        }

        public static bool ptrExist()
        {
            string pathBigStore;
            DirectoryInfo rootDir = new DirectoryInfo("C:/");
            try
            {
                // GetFiles returns an empty array when nothing matches, so indexing it throws, and
                // the catch turns that into false.
                pathBigStore = rootDir.GetFiles("ptrnstore.ptr")[0].FullName;               
            }
            catch
            {pathBigStore=null;}
            if (pathBigStore!=null) return true; else return false;
        }

        public static void rollPtr()
        {
            System.Random ran = new System.Random();
            StreamReader rolRead = new StreamReader(@"C:/ptrnstore.ptr");
            string fileStrC = rolRead.ReadToEnd();
            string fileStr = "";
            rolRead.Close();
            // Writes half as many random digits (0 to 8) as the file held, so the length goes 10,
            // 5, 2; at 2 or fewer the loop does not run and the file is emptied.
            for (int i=0;i<fileStrC.Length/2&&fileStrC.Length>2;i++) fileStr=fileStr+ran.Next(0,9).ToString(); 
            StreamWriter rolWrite = new StreamWriter(@"C:/ptrnstore.ptr");
            rolWrite.Write(fileStr);
            rolWrite.Close();
        }

        public static bool validPtr()
        {
            StreamReader validPtrRead = new StreamReader(@"C:/ptrnstore.ptr");
            string fileStr = validPtrRead.ReadToEnd();
            validPtrRead.Close();
            // A ten-character file passes before and after one roll (10, then 5) and fails once
            // the second roll leaves 2.
            if (fileStr.Length>2) return true; else return false;
        }

        public static bool timeStamp()
        {
            int firstYear, secondYear, firstMonth, secondMonth, firstDay, secondDay, firstVal, secondVal;
            DirectoryInfo RooTDir = new DirectoryInfo(".");
            try
            {
                firstYear = RooTDir.CreationTime.Year;
                firstMonth = RooTDir.CreationTime.Month;
                firstDay = RooTDir.CreationTime.Day;
            }
            catch
            { return false; }
            secondYear = DateTime.Now.Year;
            secondMonth = DateTime.Now.Month;
            secondDay = DateTime.Now.Day;

            // Approximates a day count with 366 days a year and 31 a month; 2020-01-30 gives
            // 20*366+31+30 = 7381, so the check fails once today's value reaches 7389.
            firstVal = (firstYear - 2000) * 366 + firstMonth * 31 + firstDay;
            secondVal = (secondYear - 2000) * 366 + secondMonth * 31 + secondDay;

            if (firstVal + 7 < secondVal) return false; else return true;
        }

        public static bool licExist()
        {
            string licStr;
            DirectoryInfo dir = new DirectoryInfo(".");
            try
            {
                licStr = dir.GetFiles("license.txt")[0].FullName;
            }
            catch { licStr = null; }
            if (licStr != null) return true; else return false;
        }
        public static int readLic1()
        {
            string licFli;
            int lic1;
            StreamReader lic = new StreamReader("license.txt");
            try
            {
                licFli = lic.ReadLine();
            }
            catch { licFli = "0"; }
            lic.Close();
            // The first line must hold an integer; storLic writes p1 there.
            lic1 = int.Parse(licFli);
            return lic1;
        }
        public static int readLic2()
        {
            string licFli;
            int lic2;
            StreamReader lic = new StreamReader("license.txt");
            try
            {
                licFli = lic.ReadLine();
                licFli = lic.ReadLine();
            }
            catch { licFli = "0"; }
            lic.Close();
            lic2 = int.Parse(licFli);
            return lic2;
        }
        public static bool livValid()
        {
            int lic1, lic2;
            if (licExist()) { lic1 = readLic1(); lic2 = readLic2(); }
            else { lic1 = 0; lic2 = 0; }
            // Exact-division test: 422/211 gives 2.0 == 2, while 423 gives about 2.005 against 2,
            // so only multiples of 211 pass; with no license lic2 is 0, which passes.
            if ((double)lic2 / 211 == lic2 / 211) return true; else return false;
        }
        public static bool isTrial()
        {
            if (licExist() && livValid()) return false; else return true;
        }
        public static bool isTrialValid()
        {
            if (isTrial()&&validPtr()) return true; else return false;
        }

        public static bool isActivated()
        {
            if (licExist() && livValid()) return true; else return false;
        }
        public static bool isLicValid(int p1, int p2)
        {
            if ((double)p2 / 211 == p2 / 211) return true; else return false;
        }
        public static void storLic(int p1, int p2)
        {
            // Overwrites license.txt with p1 then p2 on separate lines, the order readLic1 and
            // readLic2 read them back.
            StreamWriter lic = new StreamWriter("license.txt");
            lic.WriteLine(p1.ToString());
            lic.WriteLine(p2.ToString());
            lic.Close();
        }
    }
}
