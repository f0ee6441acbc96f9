/*
 * Holds the state of one GPS tour: position strings, heading, navigation direction, distance
 * travelled, a planned route and a rolling window of altitude samples. Setting Distance drives
 * altitude sampling by queuing a value each time the distance grows by more than 50 beyond the
 * last sample. The constructor calls Reset, which clears every value and then reloads the route
 * from route.txt in the application data folder through LoadTourFromFile.
 */
using System;
using System.Collections.Generic;
using Microsoft.WindowsMobile.Samples.Location;

using System.IO;
using System.Windows.Forms;


namespace MoMo
{
      public class TourStatistics
        {    
            /// <summary>
            /// Altitude at the last sample; 10000 marks that no sample has been taken yet.
            /// </summary>
            private double oldAltitude;
            private List<GpsPosition>route;
            
            private DateTime tourStart;
            public List<GpsPosition> Route
            {
                get { return route; }
                set { route = value; }
            }
          
            public DateTime TourStart
            {
                get { return tourStart; }
                set { tourStart = value; }
            }
            /// <summary>
            /// Rolling window of altitude samples, oldest first, capped at 200 by AddAltitudeValue.
            /// </summary>
            private Queue<int> aQueue;
 
            public Queue<int> AQueue
            {
                get { return aQueue; }
                set { aQueue = value; }
            }

              public void AddAltitudeValue(int alt) 
            {
                // When the window is full, the oldest value is dropped so the count stays at 200.
                if(aQueue.Count >= 200)
                {
                    aQueue.Dequeue();
                }

                aQueue.Enqueue(alt);
            }

            /// <summary>
            /// Distance at which the last altitude sample was taken.
            /// </summary>
            private double oldDistance;

            public const bool IS_DEMO = false;
            public const int DELTA_DISTANCE = 20;

              #region GPS Data
            private string sLatitude;
            private string sLongitude;
            private DateTime timeStamp;
            private GpsPosition position;
            private double distance;
            private int heading;
            private int navDirection;

            public string SLatitude
            {
                get { return sLatitude; }
                set { sLatitude = value; }
            }

            public string SLongitude
            {
                get { return sLongitude; }
                set { sLongitude = value; }
            }

            public DateTime TimeStamp
            {
                get { return timeStamp; }
                set { timeStamp = value; }
            }

            public GpsPosition Position
            {
                get { return position; }
                set { position = value; }
            }

            public double Distance
            {
                get { return distance; }

                set { 
                    distance = value; 
                    
                    // The threshold is DELTA_DISTANCE * 2.5 = 50, so with oldDistance 100 a sample
                    // is taken once distance passes 150. The altitude is read from position, so
                    // Position should be set before Distance.
                    if(distance > oldDistance + DELTA_DISTANCE * 2.5) 
                    {
                        
                        if(oldAltitude != 10000)
                        {
                            // The cast applies to the sum before the integer division: altitudes
                            // 120.6 and 100 give (int)220.6 = 220, then 110.
                            AddAltitudeValue((int)(position.flAltitudeWRTSeaLevel + oldAltitude) / 2);
                        
                        }
                        else
                        {
                            // The first sample has no previous altitude to average with, so the
                            // raw value is used.
                            AddAltitudeValue((int)(position.flAltitudeWRTSeaLevel));
                        }
                        
                        oldDistance = distance;
                        // Stored for averaging with the next sample.
                        oldAltitude = position.flAltitudeWRTSeaLevel;
                    } 
                    
                }
            }

            public int Heading
            {
                get { return heading; }
                set { heading = value; }
            }

            public int NavDirection
            {
                get { return navDirection; }
                set { navDirection = value; }
            }
            #endregion

            public TourStatistics()
            {
                Reset();
            }  
            
            public void LoadTourFromFile(FileStream fs)
            {
                
                StreamReader reader = new StreamReader(fs);
                try 
                {
                    string raw = reader.ReadToEnd();
                    // Each line is expected as "lat;lon", so splitting on both ';' and newline
                    // yields alternating latitude and longitude values, read in pairs at i and
                    // i+1.
                    string[] segments = raw.Split(new char[]{';', '\n'});


                    // Parsing stops at the first segment that isn't a number or at a missing pair
                    // partner; the exception is caught and points already added stay in route.
                    for (int i = 0; i < segments.Length; i += 2)
                    {
                        GpsPosition position = new GpsPosition();

                        position.dblLatitude = Double.Parse(segments[i]);
                        position.dblLongitude = Double.Parse(segments[i+1]);
                        this.route.Add(position);
                    }


                   
                }
                catch(Exception)
                {
                    
                }   
            }

            public void Reset()
            {
                distance = 0;
                heading = 0;
                navDirection = 0;
                // 10000 tells the Distance setter that no earlier altitude exists.
                oldAltitude = 10000; //default value

                sLatitude = "00.00000";
                sLongitude = "00.00000";
                aQueue = new Queue<int>();
                oldDistance = 0;
                tourStart = DateTime.Now;
                // A fresh list is made before loading, so points from the file replace any earlier
                // route.
                route = new List<GpsPosition>();

           try
					{
            string appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            // OpenOrCreate creates an empty file if none exists, which leaves the route empty; any
            // exception from opening or loading is swallowed below.
            FileStream fs = new FileStream(appDataPath + "\\"+CockpitForm.APP_NAME+"\\route.txt", FileMode.OpenOrCreate);
            LoadTourFromFile(fs);
            fs.Close();
          }
          catch (Exception)
          {
            ;
          }         
   
            }
    }
}
