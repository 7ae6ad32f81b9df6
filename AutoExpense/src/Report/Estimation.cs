/*
 * Fills the inherited list control with a cost comparison of fuel and service suppliers for the
 * current auto and driver. InitFuel and InitService each ask a data table to compute estimations
 * for Shortcut.Data.Auto.IDAuto and Shortcut.Data.Driver.IDDriver, then read the filled result and
 * append rows: a marker header, figures per supplier, and best or worst suppliers in good or bad
 * colors. Each method returns before adding any row when its estimation data is empty. Both
 * methods only append, so calling both stacks their sections, each closed by a blank row.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using AutoExpense.Helper;
using Shortcut = AutoExpense.Helper.Shortcut;

namespace AutoExpense.Report
{
    public partial class Estimation : DefaultList
    {
        #region Init

        public Estimation()
        {
            // Creates the components container that Dispose releases and sets DPI-based
            // autoscaling.
            InitializeComponent();

            // The font and the translation both run only when Shortcut.Data.IsRuntime is true,
            // since PerformTranslation reads the translation table through Shortcut.Data.Database.
            if (Shortcut.Data.IsRuntime)
            {
                listControl.FontTitle = new Font("Verdana", 10, FontStyle.Bold);
                PerformTranslation();
            }

        }

        #endregion

        #region Methods

        /// <summary>
        /// Translate all controls
        /// </summary>
        public void PerformTranslation()
        {
            // The caption uses the same "Estimation" key that both Init methods use for their
            // header row.
            Text = Shortcut.Data.Database.Tables.Translation.Translate("Estimation");
        }

        /// <summary>
        /// Init with fuel
        /// </summary>
        public void InitFuel()
        {

            // GetEstimations must run first, because every later line reads Fuel.Estimation, which
            // this call fills.
            Shortcut.Data.Database.Tables.Fuel.GetEstimations(Shortcut.Data.Auto.IDAuto, Shortcut.Data.Driver.IDDriver);
            // Returning on an empty Lines list adds no rows and also keeps the First() calls below
            // from throwing InvalidOperationException on an empty sequence.
            if (Shortcut.Data.Database.Tables.Fuel.Estimation.Lines.Count <= 0)
            {
                return;
            }

            // Labels are translated once and reused in the many rows below.
            string Currency = Shortcut.Data.Database.Tables.Translation.Translate("Currency");
            string Avg = Shortcut.Data.Database.Tables.Translation.Translate("Avg");
            string Max = Shortcut.Data.Database.Tables.Translation.Translate("Max");
            string Min = Shortcut.Data.Database.Tables.Translation.Translate("Min");
            string Total = Shortcut.Data.Database.Tables.Translation.Translate("Total");
            string Price = Shortcut.Data.Database.Tables.Translation.Translate("Price");
            string Records = Shortcut.Data.Database.Tables.Translation.Translate("Records");

            // The header row uses the marker color to open the fuel section.
            listControl.AddItem(Shortcut.Data.Database.Tables.Translation.Translate("Estimation"), string.Empty, Shortcut.Media.ColorListMarker);

            // Sums TotalAmount over all lines; the cost per KM divides that by LastKM and rounds
            // to RoundBy decimals, for example 150 over 1000 KM with RoundBy 2 gives 0.15. When
            // LastKM is zero or negative the value is 0, which avoids a decimal
            // DivideByZeroException.
            decimal amount = Shortcut.Data.Database.Tables.Fuel.Estimation.Lines.Sum(w => w.TotalAmount);
            decimal avgPerKM = Shortcut.Data.Database.Tables.Fuel.Estimation.LastKM > 0
                ? Math.Round(amount / Shortcut.Data.Database.Tables.Fuel.Estimation.LastKM, Shortcut.Data.RoundBy)
                : 0;
            // The first column shows the cost per KM and the second shows the KM and the summed
            // amount behind it.
            listControl.AddItem($"{Shortcut.Data.Database.Tables.Translation.Translate("PriceKM")}: {avgPerKM}{Currency}/KM", $"{Shortcut.Data.Database.Tables.Translation.Translate("KM")}: {Shortcut.Data.Database.Tables.Fuel.Estimation.LastKM}; {Shortcut.Data.Database.Tables.Translation.Translate("Amount")}: {amount}", Shortcut.Media.ColorListTitle);

            //Best Supplier
            var bestsupplierSorted = Shortcut.Data.Database.Tables.Fuel.Estimation.Lines.OrderBy(bestsupplier => bestsupplier.AvgPrice);
            // Lowest AvgPrice wins; OrderBy is stable, so on a tie the line that comes first in
            // Lines is picked.
            var bestsuppliers = bestsupplierSorted.First();

            listControl.AddItem($"{Shortcut.Data.Database.Tables.Translation.Translate("BestSupplier")}: {bestsuppliers.Supplier}", string.Empty, Shortcut.Media.ColorGood);
            listControl.AddItem($"{Avg} {Price}: {bestsuppliers.AvgPrice} {Currency}", string.Empty, Shortcut.Media.ColorGoodLight);
            listControl.AddItem($"{Max} {Price}: {bestsuppliers.MaxPrice} {Currency}", string.Empty, Shortcut.Media.ColorGoodLight);
            listControl.AddItem($"{Min} {Price}: {bestsuppliers.MinPrice} {Currency}", string.Empty, Shortcut.Media.ColorGoodLight);

            //Worst Supplier
            var worstsupplierSorted = Shortcut.Data.Database.Tables.Fuel.Estimation.Lines.OrderByDescending(bestsupplier => bestsupplier.AvgPrice);
            // Highest AvgPrice; with a single line the best and worst supplier are the same entry.
            var worstsuppliers = worstsupplierSorted.First();

            listControl.AddItem($"{Shortcut.Data.Database.Tables.Translation.Translate("WorstSupplier")}: {worstsuppliers.Supplier}", string.Empty, Shortcut.Media.ColorBad);
            listControl.AddItem($"{Avg} {Price}: {worstsuppliers.AvgPrice} {Currency}", string.Empty, Shortcut.Media.ColorBadLight);
            listControl.AddItem($"{Max} {Price}: {worstsuppliers.MaxPrice} {Currency}", string.Empty, Shortcut.Media.ColorBadLight);
            listControl.AddItem($"{Min} {Price}: {worstsuppliers.MinPrice} {Currency}", string.Empty, Shortcut.Media.ColorBadLight);

            //Most Used Supplier
            var mostUsedSupplierSorted = Shortcut.Data.Database.Tables.Fuel.Estimation.Lines.OrderByDescending(mostUsedSupplier => mostUsedSupplier.Records);
            // Most Records first; ties again keep the order of Lines.
            var mostUsedSuppliers = mostUsedSupplierSorted.First();

            listControl.AddItem($"{Shortcut.Data.Database.Tables.Translation.Translate("MostUsed")}: {mostUsedSuppliers.Supplier}", $"{mostUsedSuppliers.Records} {Records}", Shortcut.Media.ColorGood);

            //Least Used Supplier
            var leastUsedSupplierSorted = Shortcut.Data.Database.Tables.Fuel.Estimation.Lines.OrderBy(leastUsedSupplier => leastUsedSupplier.Records);
            // Fewest Records; with one line this repeats the most-used supplier.
            var leastUsedSuppliers = leastUsedSupplierSorted.First();

            listControl.AddItem($"{Shortcut.Data.Database.Tables.Translation.Translate("LeastUsed")}: {leastUsedSuppliers.Supplier}", $"{leastUsedSuppliers.Records} {Records}", Shortcut.Media.ColorBad);
            // Blank row separating this section from whatever is appended next.
            listControl.AddItem(string.Empty, string.Empty);

        }

        /// <summary>
        /// Init with service
        /// </summary>
        public void InitService()
        {

            // Fills EstimationService.Consumables and SpareParts, which the rest of the method
            // reads.
            Shortcut.Data.Database.Tables.Service.GetEstimations(Shortcut.Data.Auto.IDAuto, Shortcut.Data.Driver.IDDriver);
            // Returns only when both lists are empty; if either has rows a header is added, and
            // each list is then checked on its own below.
            if (Shortcut.Data.Database.Tables.Service.EstimationService.Consumables.Count <= 0 && Shortcut.Data.Database.Tables.Service.EstimationService.SpareParts.Count <= 0)
            {
                return;
            }

            string Currency = Shortcut.Data.Database.Tables.Translation.Translate("Currency");
            string Avg = Shortcut.Data.Database.Tables.Translation.Translate("Avg");
            string Max = Shortcut.Data.Database.Tables.Translation.Translate("Max");
            string Min = Shortcut.Data.Database.Tables.Translation.Translate("Min");
            string Total = Shortcut.Data.Database.Tables.Translation.Translate("Total");
            string Price = Shortcut.Data.Database.Tables.Translation.Translate("Price");
            string Records = Shortcut.Data.Database.Tables.Translation.Translate("Records");

            listControl.AddItem(Shortcut.Data.Database.Tables.Translation.Translate("Estimation"), string.Empty, Shortcut.Media.ColorListMarker);

            if (Shortcut.Data.Database.Tables.Service.EstimationService.Consumables.Count > 0)
            {
                listControl.AddItem(Shortcut.Data.Database.Tables.Translation.Translate("Consumable"), string.Empty, Shortcut.Media.ColorListMarker);
                // Sorting before Distinct yields each consumable name once in ascending order,
                // because LINQ's Distinct keeps first-occurrence order.
                var consumables = Shortcut.Data.Database.Tables.Service.EstimationService.Consumables.OrderBy(dc => dc.Consumable).Select(dc => dc.Consumable).Distinct();
                foreach (var consumable in consumables)
                {
                    // The consumable name is a marker row heading its own best and worst block.
                    listControl.AddItem(consumable, string.Empty, Shortcut.Media.ColorListMarker);

                    //Best Supplier
                    var bestsupplierSorted = Shortcut.Data.Database.Tables.Service.EstimationService.Consumables.Where(bestsupplier => bestsupplier.Consumable.Equals(consumable)).OrderBy(bestsupplier => bestsupplier.Avg);
                    // Every name came from this same list, so the Where keeps at least one row and
                    // First cannot throw; lowest Avg is the best supplier.
                    var bestsuppliers = bestsupplierSorted.First();

                    listControl.AddItem($"{Shortcut.Data.Database.Tables.Translation.Translate("BestSupplier")}: {bestsuppliers.Supplier}", string.Empty, Shortcut.Media.ColorGood);
                    listControl.AddItem($"{Avg} {Price}: {bestsuppliers.Avg} {Currency}", string.Empty, Shortcut.Media.ColorGoodLight);
                    listControl.AddItem($"{Max} {Price}: {bestsuppliers.Max} {Currency}", string.Empty, Shortcut.Media.ColorGoodLight);
                    listControl.AddItem($"{Min} {Price}: {bestsuppliers.Min} {Currency}", string.Empty, Shortcut.Media.ColorGoodLight);

                    //Worst Supplier
                    var worstsupplierSorted = Shortcut.Data.Database.Tables.Service.EstimationService.Consumables.Where(worstsupplier => worstsupplier.Consumable.Equals(consumable)).OrderByDescending(worstsupplier => worstsupplier.Avg);
                    // Highest Avg for the same consumable; a consumable with one supplier shows
                    // that supplier as both best and worst.
                    var worstsuppliers = worstsupplierSorted.First();

                    listControl.AddItem($"{Shortcut.Data.Database.Tables.Translation.Translate("WorstSupplier")}: {worstsuppliers.Supplier}", string.Empty, Shortcut.Media.ColorBad);
                    listControl.AddItem($"{Avg} {Price}: {worstsuppliers.Avg} {Currency}", string.Empty, Shortcut.Media.ColorBadLight);
                    listControl.AddItem($"{Max} {Price}: {worstsuppliers.Max} {Currency}", string.Empty, Shortcut.Media.ColorBadLight);
                    listControl.AddItem($"{Min} {Price}: {worstsuppliers.Min} {Currency}", string.Empty, Shortcut.Media.ColorBadLight);
                }
            }

            if (Shortcut.Data.Database.Tables.Service.EstimationService.SpareParts.Count > 0)
            {
                listControl.AddItem(Shortcut.Data.Database.Tables.Translation.Translate("SparePart"), string.Empty, Shortcut.Media.ColorListMarker);
                // Same sorted, de-duplicated name list as for consumables, built from SparePart
                // values.
                var spareParts = Shortcut.Data.Database.Tables.Service.EstimationService.SpareParts.OrderBy(dc => dc.SparePart).Select(dc => dc.SparePart).Distinct();
                foreach (var sparePart in spareParts)
                {
                    listControl.AddItem(sparePart, string.Empty, Shortcut.Media.ColorListMarker);

                    //Best Supplier
                    var bestsupplierSorted = Shortcut.Data.Database.Tables.Service.EstimationService.SpareParts.Where(bestsupplier => bestsupplier.SparePart.Equals(sparePart)).OrderBy(bestsupplier => bestsupplier.Avg);
                    // At least one row matches each name taken from the list, so First is safe to
                    // call here; lowest Avg is picked.
                    var bestsuppliers = bestsupplierSorted.First();

                    listControl.AddItem($"{Shortcut.Data.Database.Tables.Translation.Translate("BestSupplier")}: {bestsuppliers.Supplier}", string.Empty, Shortcut.Media.ColorGood);
                    listControl.AddItem($"{Avg} {Price}: {bestsuppliers.Avg} {Currency}", string.Empty, Shortcut.Media.ColorGoodLight);
                    listControl.AddItem($"{Max} {Price}: {bestsuppliers.Max} {Currency}", string.Empty, Shortcut.Media.ColorGoodLight);
                    listControl.AddItem($"{Min} {Price}: {bestsuppliers.Min} {Currency}", string.Empty, Shortcut.Media.ColorGoodLight);

                    //Worst Supplier
                    var worstsupplierSorted = Shortcut.Data.Database.Tables.Service.EstimationService.SpareParts.Where(worstsupplier => worstsupplier.SparePart.Equals(sparePart)).OrderByDescending(worstsupplier => worstsupplier.Avg);
                    // Highest Avg for this spare part; ties resolve to the earliest row in
                    // SpareParts.
                    var worstsuppliers = worstsupplierSorted.First();

                    listControl.AddItem($"{Shortcut.Data.Database.Tables.Translation.Translate("WorstSupplier")}: {worstsuppliers.Supplier}", string.Empty, Shortcut.Media.ColorBad);
                    listControl.AddItem($"{Avg} {Price}: {worstsuppliers.Avg} {Currency}", string.Empty, Shortcut.Media.ColorBadLight);
                    listControl.AddItem($"{Max} {Price}: {worstsuppliers.Max} {Currency}", string.Empty, Shortcut.Media.ColorBadLight);
                    listControl.AddItem($"{Min} {Price}: {worstsuppliers.Min} {Currency}", string.Empty, Shortcut.Media.ColorBadLight);
                }
            }

            // Blank row closing the service section after both the consumable and spare part
            // blocks.
            listControl.AddItem(string.Empty, string.Empty);

        }

        #endregion

    }
}
