/*
 * Lists seven kinds with implicit values zero through six in declaration order.
 */
namespace LANTAVO.Models.DataObjects
{
    public enum EvolutionKind
    {
        poids,
        epaule,
        bras,
        poitrine,
        taille,
        fessier,
        cuisse
    }
}
