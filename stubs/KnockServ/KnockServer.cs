// Stand-in for the maker's web-server library (KnockServer), written for this project from its
// one caller (Form1.timerMonitor_Tick). It serves the latest values it was given, as JSON, to any
// request on http://localhost:<port>/ over System.Net.HttpListener.
using System;
using System.Globalization;
using System.Net;
using System.Text;

namespace KnockServ
{
    public class KnockData
    {
        public int RPM;
        public double MAP;
        public double LevelLeft;
        public double LevelRight;
        public double Threshold;
        public double KnockLeft;
        public double KnockRight;
        public int[] Cylinders = new int[8];
    }

    public class KnockServer
    {
        public KnockData data = new KnockData();
        HttpListener listener;

        public bool Started
        {
            get { return listener != null && listener.IsListening; }
        }

        public void Start(int port)
        {
            var l = new HttpListener();
            l.Prefixes.Add("http://localhost:" + port + "/");
            l.Start();
            listener = l;
            l.BeginGetContext(OnRequest, l);
        }

        public void UpdateServer(int rpm, double map, double left, double right, double threshold,
            double knockLeft, double knockRight, int[] cylinders)
        {
            lock (data)
            {
                data.RPM = rpm;
                data.MAP = map;
                data.LevelLeft = left;
                data.LevelRight = right;
                data.Threshold = threshold;
                data.KnockLeft = knockLeft;
                data.KnockRight = knockRight;
                data.Cylinders = cylinders ?? new int[8];
            }
        }

        void OnRequest(IAsyncResult ar)
        {
            var l = (HttpListener)ar.AsyncState;
            HttpListenerContext ctx;
            try
            {
                ctx = l.EndGetContext(ar);
                l.BeginGetContext(OnRequest, l);
            }
            catch (Exception)
            {
                return;
            }
            byte[] body = Encoding.UTF8.GetBytes(ToJson());
            ctx.Response.ContentType = "application/json";
            ctx.Response.ContentLength64 = body.Length;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
            ctx.Response.Close();
        }

        string ToJson()
        {
            lock (data)
            {
                return string.Format(CultureInfo.InvariantCulture,
                    "{{\"RPM\":{0},\"MAP\":{1},\"LevelLeft\":{2},\"LevelRight\":{3},\"Threshold\":{4},"
                    + "\"KnockLeft\":{5},\"KnockRight\":{6},\"Cylinders\":[{7}]}}",
                    data.RPM, data.MAP, data.LevelLeft, data.LevelRight, data.Threshold,
                    data.KnockLeft, data.KnockRight, string.Join(",", data.Cylinders));
            }
        }
    }
}
