using System;
using System.Windows.Forms;
using EvvaRex.SalesGear.Reference.Work;

namespace EvvaRex.SalesGear.Windows.Options
{
    /// <summary>
    /// Shows the rates of the current bond code: one row for each tax status, one column for each
    /// term of 3 to 5 years (each rate a percentage).
    /// </summary>
    public class BondRatesView : Form
    {
        public BondRatesView()
        {
            Text = "Bond Rates";
            ClientSize = new System.Drawing.Size(360, 160);
            StartPosition = FormStartPosition.CenterParent;

            var rates = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersWidth = 80 };
            for (int term = 3; term <= 5; term++)
            {
                rates.Columns.Add("Term" + term, term + " years");
            }

            // A new code object reads the code string last saved for it.
            var bond = new Bond();
            foreach (ClientTaxStatus tax in Enum.GetValues(typeof(ClientTaxStatus)))
            {
                int row = rates.Rows.Add(bond[tax, 3].ToString("0.00") + "%", bond[tax, 4].ToString("0.00") + "%", bond[tax, 5].ToString("0.00") + "%");
                rates.Rows[row].HeaderCell.Value = tax.ToString();
            }

            Controls.Add(rates);
        }
    }
}
