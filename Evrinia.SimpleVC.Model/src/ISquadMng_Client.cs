/*
 * Client contract for squad records: add, fetch by id, remove, modify, existence check, name
 * query, and a full listing.
 */
using System.Collections.Generic;
using TorsaRen.Framework.Criterion;

using TorsaRen.Extend;

namespace Evrinia.SimpleVC.Model {
    public interface ISquadMng_Client {
        KeyText<EnVCSquad> Add(EnVCSquad value);
        EnVCSquad Get(long autoId);

        KeyText<bool> Remove(EnVCSquad value);
        KeyText<bool> Modify(EnVCSquad value);
        bool IsExist(EnVCSquad value);

        IList<EnVCSquad> Query(string name);

        IList<EnVCSquad> ListSquad();
    }
}
