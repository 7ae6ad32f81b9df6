/*
 * Holds one chart series: its points, title, colors, an on/off flag and an aggregate mode. The
 * aggregate mode decides which Y field of each point (ValueY, AverageValueY, MaxValueY or
 * MinValueY) MaxValueY, MinValueY and Has read. Points are kept in a list that is created on first
 * access if it does not yet exist, so callers should go through GrafPoints rather than the field.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Data;

namespace JalneBex
{
    [Serializable]
    public class GrafSerie
    {
        /// <summary>
        /// Total selects ValueY; the other members select the GrafPoint field of the same name.
        /// </summary>
        public enum eAgregate
        {
            Total = 0,
            Min,
            Max,
            Average
        }

        /// <summary>
        /// Stays null after the three-argument constructor until GrafPoints is first read.
        /// </summary>
        private List<GrafPoint> grafPoint;

        private String title;
        private Color backColor;
        private Color foreColor;
        public bool Enabled = true;
        /// <summary>
        /// Left unset, this is Total (value 0), so the range comes from ValueY.
        /// </summary>
        public eAgregate Agregate;

        public GrafSerie()
        {
            grafPoint = new List<GrafPoint>();
        }

        /// <summary>
        /// Does not create the point list; the GrafPoints getter creates it on first use.
        /// </summary>
        public GrafSerie(String title, Color backColor, Color foreColor)
        {
            this.title = title;
            this.backColor = backColor;
            this.foreColor = foreColor;
        }

        public List<GrafPoint> GrafPoints
        {
            get
            {
                // Also recovers when the setter was given null, so readers never see a null list.
                if (grafPoint == null) grafPoint = new List<GrafPoint>();
                return grafPoint;
            }
            set
            {
                grafPoint = value;
            }
        }

        public String Title
        {
            get { return title; }
            set { title = value; }
        }
        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }
        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; }
        }

        /// <summary>
        /// Insere uma novo ponto no grafico
        /// </summary>
        /// <param name="grafPoint"></param>
        /// <returns></returns>
        public GrafPoint AddGrafPoint(GrafPoint grafPoint)
        {
            // Goes through the property so the list exists; duplicates are not checked, and the
            // same instance is returned.
            GrafPoints.Add(grafPoint);
            return grafPoint;
        }

        /// <summary>
        /// Largest value of the field chosen by Agregate across all points. Example: with Agregate
        /// Max and points whose MaxValueY are 3 and 8, the result is 8. An empty series gives 0,
        /// since Max() on an empty decimal sequence throws.
        /// </summary>
        public decimal MaxValueY
        {
            get
            {
                if (Agregate == eAgregate.Total)
                {
                    if (GrafPoints.Count > 0) return GrafPoints.Select(points => points.ValueY).Max(); else return 0;
                }
                else
                    if (Agregate == eAgregate.Average)
                    {
                        if (GrafPoints.Count > 0) return GrafPoints.Select(points => points.AverageValueY).Max(); else return 0;
                    }
                    else
                        if (Agregate == eAgregate.Max)
                        {
                            if (GrafPoints.Count > 0) return GrafPoints.Select(points => points.MaxValueY).Max(); else return 0;
                        }
                        else
                            if (Agregate == eAgregate.Min)
                            {
                                if (GrafPoints.Count > 0) return GrafPoints.Select(points => points.MinValueY).Max(); else return 0;
                            }

                // Reached only when Agregate holds a number outside the four named members.
                return 0;
            }
        }

        /// <summary>
        /// Smallest value of the field chosen by Agregate; an empty series gives 0 for the same
        /// reason as MaxValueY.
        /// </summary>
        public decimal MinValueY
        {
            get
            {

                if (Agregate == eAgregate.Total)
                {
                    if (GrafPoints.Count > 0) return GrafPoints.Select(points => points.ValueY).Min(); else return 0;
                }
                else
                    if (Agregate == eAgregate.Average)
                    {
                        if (GrafPoints.Count > 0) return GrafPoints.Select(points => points.AverageValueY).Min(); else return 0;
                    }
                    else
                        if (Agregate == eAgregate.Max)
                        {
                            if (GrafPoints.Count > 0) return GrafPoints.Select(points => points.MaxValueY).Min(); else return 0;
                        }
                        else
                            if (Agregate == eAgregate.Min)
                            {
                                if (GrafPoints.Count > 0) return GrafPoints.Select(points => points.MinValueY).Min(); else return 0;
                            }

                // Reached only when Agregate holds a number outside the four named members.
                return 0;

            }
        }

        /// <summary>
        /// True when at least one point has a strictly positive value in the field chosen by the
        /// argument. Zero and negative values do not count. Example: ValueY of 0 and -2 gives false
        /// for Total.
        /// </summary>
        public bool Has(eAgregate agregate)
        {
            if (agregate == eAgregate.Min)
            {
                if ((from items in GrafPoints
                     where items.MinValueY > 0
                     select items).Count() > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
                if (agregate == eAgregate.Max)
                {
                    if ((from items in GrafPoints
                         where items.MaxValueY > 0
                         select items).Count() > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                    if (agregate == eAgregate.Average)
                    {
                        if ((from items in GrafPoints
                             where items.AverageValueY > 0
                             select items).Count() > 0)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                        if ((from items in GrafPoints
                             where items.ValueY > 0
                             select items).Count() > 0)
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
        }
    }
}
