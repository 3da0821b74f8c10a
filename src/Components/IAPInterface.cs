/*
 * Declares in-app purchase operations: initialize with product types, check ownership, and buy
 * single items or packs.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Last_Move.Components
{
    public interface IAPInterface
    {
        Task<bool> Initilize(List<string> types);
        bool IsPurchased(string type);

        Task<Tuple<bool, int>> Purchase(string type);

        Task<Tuple<bool, int>> PurchasePack(string type,int pack);
    }
}
