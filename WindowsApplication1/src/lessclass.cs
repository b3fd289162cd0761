/*
 * Holds one lesson's name, location, performance values and screens behind plain get/set pairs,
 * with no checks on what is stored.
 */
using System;

namespace WindowsApplication1
{
    /// <summary>
    /// One lesson of a study plan: its name, its location, its performance history and its
    /// screens.
    /// </summary>
    public class lessclass
    {
        private string name;
        private string location;
        /// <summary>
        /// The setters keep the caller's array itself, so later changes to that array show through
        /// getPerf and getScreens.
        /// </summary>
        private double[] perf;
        private screen[] screens;

        /// <summary>
        /// Leaves every field null until the setters fill them.
        /// </summary>
        public lessclass()
        {

        }
        public lessclass(string _name, string _location)
        {
            name = _name;
            location = _location;
        }
        public void setName(string na)
        {
            name = na;
        }
        public string getName()
        {
            return name;
        }
        public void setLocation(string lo)
        {
            location = lo;
        }
        public string getLocation()
        {
            return location;
        }
        public void setPerf(double[] pf)
        {
            perf = pf;
        }
        public double[] getPerf()
        {
            return perf;
        }
        public void setScreens(screen[] sc)
        {
            screens = sc;
        }
        public screen[] getScreens()
        {
            return screens;
        }
    }
}
