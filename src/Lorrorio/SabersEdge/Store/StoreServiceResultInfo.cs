/*
 * Outcome of a store purchase: the result, the reward item on success, and the error code on
 * failure.
 */
using Lorrorio.GST;
using Lorrorio.SabersEdge.Analytics;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using UnityEngine;

namespace Lorrorio.SabersEdge.Store
{
  public class StoreServiceResultInfo
  {
    public StoreServiceResult Result;
    public RewardItem RewardItem;
    public int ErrorCode;
  }
}
