/*
 * Shows fuel or service statistics for the current auto and driver over a chosen date range, as
 * rows in the inherited list control. The constructor stores the range and, at runtime only, sets
 * the window title and the row height. The caller then calls InitFuel or InitService. Each of
 * these asks its table to compute statistics for the range, then reads the table's Statistic or
 * StatisticService collection, so the compute call must come before the reads. A range type a
 * method does not handle opens a warning message and then closes this screen.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TControl;
using ElveVio;
using DalvoTra;
using AutoExpense.Helper;
using Shortcut = AutoExpense.Helper.Shortcut;
using EvriLix;

namespace AutoExpense.Report
{
	public class Statistics : DefaultList
	{			
		/// <summary>
		/// InitializeComponent runs unconditionally, so the components container always exists for
		/// Dispose. When Shortcut.Data.IsRuntime is false, rangeResponse stays null, and InitFuel
		/// or InitService would fail unless the RangeResponse setter is used first.
		/// </summary>
		public Statistics(RangeResponse rangeResponse)
		{
			InitializeComponent();
			
			if (Shortcut.Data.IsRuntime)
			{		
				this.rangeResponse = rangeResponse;
		
				this.PerformDesign();
				this.PerformTranslation();
				// Uses integer division before adding the fixed 20, so a bounds height of 325
				// gives 325 / 8 = 40, plus 20 = 60 pixels per row.
				this.listControl.ItemHeight = base.Bounds.Height / 8 + 20;
			}
		}

		/// <summary>
		/// Replacing the range does not rebuild the rows. Nothing in this class clears listControl,
		/// so a later Init call adds its rows after the existing ones.
		/// </summary>
		public RangeResponse RangeResponse
		{
			get
			{
				return this.rangeResponse;
			}

			set
			{
				this.rangeResponse = value;
			}
		}

		#region PRIVATE FUNCTIONS
		private void PerformDesign()
		{			
			;
		}
		
		/// <summary>
		/// The title combines the translated word for Statistics with the current auto's
		/// description, joined by ": ". Shortcut.Data.Auto must therefore be set before this runs.
		/// </summary>
		public void PerformTranslation()
		{
			base.Text = String.Format("{0}: {1}", Shortcut.Data.Database.Tables.Translation.Translate("Statistics"), Shortcut.Data.Auto.Description);
		}

		/// <summary>
		/// Picks one of three layouts from rangeResponse.Type. The Total branch reads only entry 0
		/// of the Fuel table's Statistic collection, so it relies on GetStatisticTotal leaving at
		/// least one entry there.
		/// </summary>
		public void InitFuel()
		{
			if (this.rangeResponse.Type == Range.eRangeType.Total)
			{
				// Fills the Fuel table's Statistic collection that every row below reads from,
				// filtered by auto ID, driver ID and the range bounds.
				Shortcut.Data.Database.Tables.Fuel.GetStatisticTotal(Shortcut.Data.Auto.IDAuto, Shortcut.Data.Driver.IDDriver,
						rangeResponse.Start, rangeResponse.End);

				// This overload takes a colour, so the section heading is drawn in the list title
				// colour; the rows that follow use the overload without one.
				this.listControl.AddItem(Shortcut.Data.Database.Tables.Translation.Translate("FuelConsumption"), String.Empty, Shortcut.Media.ColorListTitle, null);
				// The right-hand text is the range written as start->end, with both dates
				// formatted by Shortcut.Data.DateTimeFormat.
				this.listControl.AddItem(String.Format("{0} {1}: {2}", Shortcut.Data.Database.Tables.Translation.Translate("Records"),Shortcut.Data.Database.Tables.Translation.Translate("Total"),
						Shortcut.Data.Database.Tables.Fuel.Statistic[0].Records), 
						String.Format("{0}->{1}", 
						this.rangeResponse.Start.ToString(Shortcut.Data.DateTimeFormat), this.rangeResponse.End.ToString(Shortcut.Data.DateTimeFormat)), null);
				// The secondary text reads "Min: a; Avg: b, Max:c" with these exact separators;
				// the same pattern is reused for the other total and monthly rows.
				this.listControl.AddItem(String.Format("{0}: {1}", Shortcut.Data.Database.Tables.Translation.Translate("Amount"),
						Shortcut.Data.Database.Tables.Fuel.Statistic[0].TotalAmount), 
						String.Format("{0}: {1}; {2}: {3}, {4}:{5}", Shortcut.Data.Database.Tables.Translation.Translate("Min"),Shortcut.Data.Database.Tables.Fuel.Statistic[0].MinAmount,
						Shortcut.Data.Database.Tables.Translation.Translate("Avg"),Shortcut.Data.Database.Tables.Fuel.Statistic[0].AvgAmount, 
						Shortcut.Data.Database.Tables.Translation.Translate("Max"),Shortcut.Data.Database.Tables.Fuel.Statistic[0].MaxAmount), null);
				this.listControl.AddItem(String.Format("{0}: {1}", Shortcut.Data.Database.Tables.Translation.Translate("Liter"),
						Shortcut.Data.Database.Tables.Fuel.Statistic[0].TotalLiter), 
						String.Format("{0}: {1}; {2}: {3}, {4}:{5}", Shortcut.Data.Database.Tables.Translation.Translate("Min"),Shortcut.Data.Database.Tables.Fuel.Statistic[0].MinLiter,
						Shortcut.Data.Database.Tables.Translation.Translate("Avg"),Shortcut.Data.Database.Tables.Fuel.Statistic[0].AvgLiter, 
						Shortcut.Data.Database.Tables.Translation.Translate("Max"),Shortcut.Data.Database.Tables.Fuel.Statistic[0].MaxLiter), null);
				// The headline value of the price row is the average, so the secondary text
				// carries only the minimum and maximum.
				this.listControl.AddItem(String.Format("{0}: {1}", Shortcut.Data.Database.Tables.Translation.Translate("MediumPrice"),
						Shortcut.Data.Database.Tables.Fuel.Statistic[0].AvgPrice), 
						String.Format("{0}: {1}, {2}: {3}", Shortcut.Data.Database.Tables.Translation.Translate("Min"),Shortcut.Data.Database.Tables.Fuel.Statistic[0].MinPrice,
						Shortcut.Data.Database.Tables.Translation.Translate("Max"),Shortcut.Data.Database.Tables.Fuel.Statistic[0].MaxPrice), null);
				// An empty row closes the section as a spacer.
				this.listControl.AddItem(String.Empty, String.Empty, null);
			}
			else if (this.rangeResponse.Type == Range.eRangeType.Month)
			{
				// The Month layout has one period header, then three rows per StatisticInfo entry,
				// then a spacer. With two months this adds 1 + 2 × 3 + 1 = 8 rows; with an empty
				// collection only the header and the spacer are added.
				Shortcut.Data.Database.Tables.Fuel.GetStatisticMonth(Shortcut.Data.Auto.IDAuto, Shortcut.Data.Driver.IDDriver,
						rangeResponse.Start, rangeResponse.End);

				this.listControl.AddItem(Shortcut.Data.Database.Tables.Translation.Translate("ReportPeriod"), 
						String.Format("{0}->{1}", 
						this.rangeResponse.Start.ToString(Shortcut.Data.DateTimeFormat), this.rangeResponse.End.ToString(Shortcut.Data.DateTimeFormat)), Shortcut.Media.ColorListTitle, null);

				foreach (StatisticInfo details in Shortcut.Data.Database.Tables.Fuel.Statistic)
				{
					// The marker row shows the month and year separated by a slash, with the
					// record count as secondary text, in the marker colour so each period stands
					// out.
					this.listControl.AddItem(String.Format("{0}: {1}", Shortcut.Data.Database.Tables.Translation.Translate("Month"),
						String.Format("{0}/{1}", details.Month, details.Year)), String.Format("{0}: {1}", Shortcut.Data.Database.Tables.Translation.Translate("Records"),
						details.Records), Shortcut.Media.ColorListMarker, null);
					this.listControl.AddItem(String.Format("{0}: {1}", Shortcut.Data.Database.Tables.Translation.Translate("FuelConsumption"),
						details.TotalAmount), String.Format("{0}: {1}; {2}: {3}, {4}:{5}", 
						Shortcut.Data.Database.Tables.Translation.Translate("Min"),details.MinAmount,
						Shortcut.Data.Database.Tables.Translation.Translate("Avg"),details.AvgAmount, 
						Shortcut.Data.Database.Tables.Translation.Translate("Max"),details.MaxAmount), null);
					this.listControl.AddItem(String.Format("{0}: {1}", Shortcut.Data.Database.Tables.Translation.Translate("MediumPrice"),
						details.AvgPrice), String.Format("{0}: {1}, {2}: {3}", Shortcut.Data.Database.Tables.Translation.Translate("Min"),
						details.MinPrice, Shortcut.Data.Database.Tables.Translation.Translate("Max"),details.MaxPrice), null);
				}

				this.listControl.AddItem(String.Empty, String.Empty, null);
			}
			else if (this.rangeResponse.Type == Range.eRangeType.Week)
			{
				// Same layout as the Month branch, but each entry is labelled with its week number
				// and year instead of its month.
				Shortcut.Data.Database.Tables.Fuel.GetStatisticWeek(Shortcut.Data.Auto.IDAuto, Shortcut.Data.Driver.IDDriver,
					rangeResponse.Start, rangeResponse.End);

				this.listControl.AddItem(Shortcut.Data.Database.Tables.Translation.Translate("ReportPeriod"), 
					String.Format("{0}->{1}", 
					this.rangeResponse.Start.ToString(Shortcut.Data.DateTimeFormat), this.rangeResponse.End.ToString(Shortcut.Data.DateTimeFormat)), Shortcut.Media.ColorListTitle, null);

				foreach (StatisticInfo details in Shortcut.Data.Database.Tables.Fuel.Statistic)
				{
					this.listControl.AddItem(String.Format("{0}: {1}", Shortcut.Data.Database.Tables.Translation.Translate("Week"),
						String.Format("{0}/{1}", details.Week, details.Year)), String.Format("{0}: {1}", Shortcut.Data.Database.Tables.Translation.Translate("Records"),
						details.Records), Shortcut.Media.ColorListMarker, null);
					this.listControl.AddItem(String.Format("{0}: {1}", Shortcut.Data.Database.Tables.Translation.Translate("FuelConsumption"),
						details.TotalAmount), String.Format("{0}: {1}; {2}: {3}, {4}:{5}", 
						Shortcut.Data.Database.Tables.Translation.Translate("Min"),details.MinAmount,
						Shortcut.Data.Database.Tables.Translation.Translate("Avg"),details.AvgAmount, 
						Shortcut.Data.Database.Tables.Translation.Translate("Max"),details.MaxAmount), null);
					this.listControl.AddItem(String.Format("{0}: {1}", Shortcut.Data.Database.Tables.Translation.Translate("MediumPrice"),
						details.AvgPrice), String.Format("{0}: {1}, {2}: {3}", Shortcut.Data.Database.Tables.Translation.Translate("Min"),
						details.MinPrice, Shortcut.Data.Database.Tables.Translation.Translate("Max"),details.MaxPrice), null);
				}

				this.listControl.AddItem(String.Empty, String.Empty, null);
			}
			else
			{
				// Reached for any eRangeType other than Total, Month or Week. The warning's
				// CastClose is wired to the base handler so closing the message is handled like
				// other screens. The message opens before this screen closes itself.
				MessageInput message = new MessageInput(Shortcut.Data.Database.Tables.Translation.Translate("Warning"), 
					Shortcut.Data.Database.Tables.Translation.Translate("ReportTypeNotAvailable"), MessageInput.eTypeMessage.Warning);
				message.CastClose += base.CastClose;
				message.CustomMenu.Right = Shortcut.Data.Database.Tables.Translation.Translate("OK");
				this.CastOpen(message);
				this.CastClose(this);
			}
		}

		/// <summary>
		/// Calls the service GetStatisticTotal before checking the range type. For non-Total ranges
		/// the totals are therefore still computed, but only the warning is shown.
		/// </summary>
		public void InitService()
		{
			Shortcut.Data.Database.Tables.Service.GetStatisticTotal(Shortcut.Data.Auto.IDAuto, Shortcut.Data.Driver.IDDriver,
					rangeResponse.Start, rangeResponse.End);

			if (this.rangeResponse.Type == Range.eRangeType.Total)
			{
				// Entry 0 of StatisticService supplies every figure in this section, so the
				// compute call above must have produced at least one entry.
				this.listControl.AddItem(Shortcut.Data.Database.Tables.Translation.Translate("Service"), String.Empty, Shortcut.Media.ColorListTitle, null);
				this.listControl.AddItem(String.Format("{0} {1}: {2}", Shortcut.Data.Database.Tables.Translation.Translate("Records"), 
						Shortcut.Data.Database.Tables.Translation.Translate("Total"),
						Shortcut.Data.Database.Tables.Service.StatisticService[0].Records), 
						String.Format("{0}->{1}", 
						this.rangeResponse.Start.ToString(Shortcut.Data.DateTimeFormat), this.rangeResponse.End.ToString(Shortcut.Data.DateTimeFormat)), null);
				// The Amount row is followed by rows for Labor, Consumable and SparePart. Each
				// shows its total as the headline and the Min/Avg/Max breakdown as secondary text.
				this.listControl.AddItem(String.Format("{0}: {1}", Shortcut.Data.Database.Tables.Translation.Translate("Amount"),
						Shortcut.Data.Database.Tables.Service.StatisticService[0].TotalAmount), 
						String.Format("{0}: {1}; {2}: {3}, {4}:{5}", Shortcut.Data.Database.Tables.Translation.Translate("Min"),
						Shortcut.Data.Database.Tables.Service.StatisticService[0].MinAmount,
						Shortcut.Data.Database.Tables.Translation.Translate("Avg"),Shortcut.Data.Database.Tables.Service.StatisticService[0].AvgAmount, 
						Shortcut.Data.Database.Tables.Translation.Translate("Max"),Shortcut.Data.Database.Tables.Service.StatisticService[0].MaxAmount), null);
				this.listControl.AddItem(String.Format("{0}: {1}", Shortcut.Data.Database.Tables.Translation.Translate("Labor"),
						Shortcut.Data.Database.Tables.Service.StatisticService[0].TotalLabor), 
						String.Format("{0}: {1}; {2}: {3}, {4}:{5}", Shortcut.Data.Database.Tables.Translation.Translate("Min"),
						Shortcut.Data.Database.Tables.Service.StatisticService[0].MinLabor, 
						Shortcut.Data.Database.Tables.Translation.Translate("Avg"),Shortcut.Data.Database.Tables.Service.StatisticService[0].AvgLabor, 
						Shortcut.Data.Database.Tables.Translation.Translate("Max"),Shortcut.Data.Database.Tables.Service.StatisticService[0].MaxLabor), null);
				this.listControl.AddItem(String.Format("{0}: {1}", Shortcut.Data.Database.Tables.Translation.Translate("Consumable"),
						Shortcut.Data.Database.Tables.Service.StatisticService[0].TotalConsumable), 
						String.Format("{0}: {1}; {2}: {3}, {4}:{5}", Shortcut.Data.Database.Tables.Translation.Translate("Min"),
						Shortcut.Data.Database.Tables.Service.StatisticService[0].MinConsumable, 
						Shortcut.Data.Database.Tables.Translation.Translate("Avg"),Shortcut.Data.Database.Tables.Service.StatisticService[0].AvgConsumable, 
						Shortcut.Data.Database.Tables.Translation.Translate("Max"),Shortcut.Data.Database.Tables.Service.StatisticService[0].MaxConsumable), null);
				this.listControl.AddItem(String.Format("{0}: {1}", Shortcut.Data.Database.Tables.Translation.Translate("SparePart"),
						Shortcut.Data.Database.Tables.Service.StatisticService[0].TotalSparePart), 
						String.Format("{0}: {1}; {2}: {3}, {4}:{5}", Shortcut.Data.Database.Tables.Translation.Translate("Min"),
						Shortcut.Data.Database.Tables.Service.StatisticService[0].MinSparePart, 
						Shortcut.Data.Database.Tables.Translation.Translate("Avg"),Shortcut.Data.Database.Tables.Service.StatisticService[0].AvgSparePart, 
						Shortcut.Data.Database.Tables.Translation.Translate("Max"),Shortcut.Data.Database.Tables.Service.StatisticService[0].MaxSparePart), null);
				// An empty row closes the service section as a spacer.
				this.listControl.AddItem(String.Empty, String.Empty, null);
			}
			else
			{
				MessageInput message = new MessageInput(Shortcut.Data.Database.Tables.Translation.Translate("Warning"), 
					Shortcut.Data.Database.Tables.Translation.Translate("ReportTypeNotAvailable"), MessageInput.eTypeMessage.Warning);
				message.CastClose += base.CastClose;
				message.CustomMenu.Right = Shortcut.Data.Database.Tables.Translation.Translate("OK");
				this.CastOpen(message);
				this.CastClose(this);
			}
		}
		#endregion

		#region PROTECTED FUNCTIONS
		/// <summary>
		/// Disposes the components container only on an explicit dispose (disposing true), then
		/// always lets the base class release its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}
		#endregion

		#region Componentes og Designer
		/// <summary>
		/// Creates the container that Dispose releases and scales the form by DPI. The
		/// constructor's ItemHeight calculation runs after this scaling is set.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = AutoScaleMode.Dpi;
		}
		#endregion
		
		#region MEMBER
		/// <summary>
		/// Supplies Type, Start and End to every Init method. It is set by the constructor at
		/// runtime or through the RangeResponse property.
		/// </summary>
		private RangeResponse rangeResponse;
		private System.ComponentModel.IContainer components;
		#endregion
	}
}
