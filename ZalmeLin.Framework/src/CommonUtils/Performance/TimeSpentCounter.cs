/*
 * Two timers. Counter appends "info - " on Start and the elapsed milliseconds on Stop to
 * CounterLog.txt in the temp folder, opening and closing the file on each call, so one Start/Stop
 * pair writes one line. TimeSpentCounter adds up ticks over repeated Start/Stop pairs and counts
 * the Start calls.
 */
using System;

namespace ZalmeLin.Framework.CommonUtils.Performance
{
    public class Counter
    {
        private static string LogFileName = System.IO.Path.Combine(Files.LocationUtils.TempFolder, "CounterLog.txt");
        private static System.IO.StreamWriter writer = null;
		
        public static void Start(string info) 
		{
			try 
			{
				// Opens in append mode, so earlier log lines are kept.
				writer = new System.IO.StreamWriter(LogFileName, true);

				writer.Write(info + " - ");
				startTime = DateTime.Now;
			} 
			finally 
			{
				if (writer != null) 
				{
					writer.Close();
				}
			}
		}
		
		private static DateTime startTime;

        public static void Stop()
		{
		    try
			{
				writer = new System.IO.StreamWriter(LogFileName, true);
				// Measures from the single static startTime, so a second Start before Stop
				// replaces the first start time.
				TimeSpan timeSpan = new TimeSpan(DateTime.Now.Ticks - startTime.Ticks);
				writer.WriteLine(timeSpan.TotalMilliseconds);
			} 
			finally 
			{
				if (writer != null) 
				{
					writer.Close();
				}
			}
		}
    }
    
    public class TimeSpentCounter
    {
        private DateTime lastTime;
        private long ticks;
        private int startCalls = 0;

        public TimeSpentCounter()
        {
            Reset();
        }

        public void Start()
        {
            startCalls++;
            lastTime = DateTime.Now;
        }

        public void Stop()
        {
            // After Reset, lastTime is DateTime.MinValue, so a Stop with no prior Start adds the
            // whole span since then.
            ticks += DateTime.Now.Ticks - lastTime.Ticks;
        }

        public override string ToString()
        {
            // For example, "00:00:01.5000000 counter: 3".
            return (new TimeSpan(ticks)).ToString() + " counter: " + startCalls;
        }
        
        /// <summary>
        /// startCalls is not cleared here, so the count keeps growing across resets.
        /// </summary>
        public void Reset()
        {
            lastTime = new DateTime();
            ticks = 0;
        }
    }
}
