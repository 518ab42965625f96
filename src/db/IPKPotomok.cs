namespace DradaLix.db
{
    /// <summary>
    /// Young-animal record of the herd book (SM_POTOMOK, SM_APOTOMOK): the animal fields with no
    /// culling data, the counterpart of IPKRodic for rams and ewes.
    /// </summary>
    public interface IPKPotomok : IPKOvca
    {
    }
}
