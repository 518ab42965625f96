using DradaLix.db;
using System.Windows;
using System.Windows.Controls;

namespace DradaLix.Rodokmen
{
    /// <summary>
    /// One position of the pedigree shown by RodokmenUserControl. The DataContext is the
    /// ZvieraZoznamRow whose ancestor at Typ is shown.
    /// </summary>
    public partial class StromItem : UserControl
    {
        public event RoutedEventHandler Click;

        public StromItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Position of the ancestor in the pedigree.
        /// </summary>
        public RodokmenTypRodica Typ { get; set; }

        /// <summary>
        /// The ancestor at Typ as a new row holding only Ovca, or null when that ancestor was not
        /// found in the herd book.
        /// </summary>
        public ZvieraZoznamRow GetRodic()
        {
            var rodic = GetUdaje(DataContext as ZvieraZoznamRow).ovca;
            return rodic == null ? null : new ZvieraZoznamRow { Ovca = rodic };
        }

        /// <summary>
        /// Record, number, line name, genotype and blood share of the ancestor at Typ.
        /// </summary>
        private (IPKOvca ovca, string cislo, string nazlin, Genotyp genotyp, SC_PodKrvi genpod) GetUdaje(ZvieraZoznamRow row)
        {
            if (row == null)
            {
                return (null, null, null, null, null);
            }

            switch (Typ)
            {
                case RodokmenTypRodica.O:
                    return (row.Otec, row.OtecCislo, row.OTNAZLIN, row.OTGenotyp, row.OTGENPOD);
                case RodokmenTypRodica.M:
                    return (row.Matka, row.MatkaCislo, row.MANAZLIN, row.MAGenotyp, row.MAGENPOD);
                case RodokmenTypRodica.OO:
                    return (row.OtecOtca, row.OOCislo, row.OONAZLIN, row.OOGENOTYP, row.OOGENPOD);
                case RodokmenTypRodica.MO:
                    return (row.MatkaOtca, row.MOCislo, row.MONAZLIN, row.MOGENOTYP, row.MOGENPOD);
                case RodokmenTypRodica.OM:
                    return (row.OtecMatky, row.OMCislo, row.OMNAZLIN, row.OMGENOTYP, row.OMGENPOD);
                case RodokmenTypRodica.MM:
                    return (row.MatkaMatky, row.MMCislo, row.MMNAZLIN, row.MMGENOTYP, row.MMGENPOD);
                case RodokmenTypRodica.OOO:
                    return (row.OOO, row.OOOCislo, row.OOONAZLIN, row.OOOGENOTYP, row.OOOGENPOD);
                case RodokmenTypRodica.MOO:
                    return (row.MOO, row.MOOCislo, row.MOONAZLIN, row.MOOGENOTYP, row.MOOGENPOD);
                case RodokmenTypRodica.OMO:
                    return (row.OMO, row.OMOCislo, row.OMONAZLIN, row.OMOGENOTYP, row.OMOGENPOD);
                case RodokmenTypRodica.MMO:
                    return (row.MMO, row.MMOCislo, row.MMONAZLIN, row.MMOGENOTYP, row.MMOGENPOD);
                case RodokmenTypRodica.OOM:
                    return (row.OOM, row.OOMCislo, row.OOMNAZLIN, row.OOMGENOTYP, row.OOMGENPOD);
                case RodokmenTypRodica.MOM:
                    return (row.MOM, row.MOMCislo, row.MOMNAZLIN, row.MOMGENOTYP, row.MOMGENPOD);
                case RodokmenTypRodica.OMM:
                    return (row.OMM, row.OMMCislo, row.OMMNAZLIN, row.OMMGENOTYP, row.OMMGENPOD);
                default:
                    return (row.MMM, row.MMMCislo, row.MMMNAZLIN, row.MMMGENOTYP, row.MMMGENPOD);
            }
        }

        /// <summary>
        /// The template reuses this control when another row is shown, so the texts follow the
        /// DataContext.
        /// </summary>
        private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var udaje = GetUdaje(DataContext as ZvieraZoznamRow);

            // The number comes from the child's record, so it shows even when the ancestor itself
            // is not in the herd book.
            CisloText.Text = udaje.cislo;
            LiniaText.Text = udaje.nazlin;
            GenotypText.Text = udaje.genotyp?.Typ;
            PodielKrviText.Text = udaje.genpod?.ToString();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Click?.Invoke(this, e);
        }
    }
}
