/*
 * Checks a swap tenor selection and returns a code. It returns 1 when the near leg uses a standard
 * tenor (type "1") and SelectedTenor.IsNull() holds, and 2 when the same holds for the far leg. It
 * returns 3 when both legs use date-range tenors (type "2") and the near date is not before the
 * far date, and 0 otherwise. The checks run in that order, so the first failure wins. The same
 * rules apply to both supported view-model types, and when t is neither type the result is -1.
 */
using GalvaTix.DalveVel.DataManagers.Trade.GFMMSwapTrade;
using System;

namespace GalvaTix.DalveVel.DataManagers.Trade.Handler
{
    public class SwapValidateHandler<T>
    {
        public static int Validate(T t)
        {
            SwapFIQuoteCardMultiItemViewModel swap1 = t as SwapFIQuoteCardMultiItemViewModel;

            if (swap1.NotNull())
            {
                 //如果是普通期限
                if (swap1.TenorType=="1"&&swap1.SelectedTenor.IsNull())
                {
                    return 1;

                }//如果是普通期限                
                else if (swap1.TenorType2 == "1" && swap1.SelectedTenor2.IsNull())
                {
                    return 2;
                }
                //如果两个期限都是期限区间
                else if (swap1.TenorType == "2" && swap1.TenorType2 == "2" && DateTime.Parse(swap1.NearTenor) >= DateTime.Parse(swap1.FarTenor))
                {
                    return 3;
                }
                
               
               
                return 0;
            }
            else
            {
                SwapFrqViewModel swap2 = t as SwapFrqViewModel;
                if (swap2.NotNull())
                {
                    //如果是普通期限
                    if (swap2.TenorType == "1" && swap2.SelectedTenor.IsNull())
                    {
                        return 1;

                    }//如果是普通期限                
                    else if (swap2.TenorType2 == "1" && swap2.SelectedTenor2.IsNull())
                    {
                        return 2;
                    }
                    //如果两个期限都是期限区间
                    else if (swap2.TenorType == "2" && swap2.TenorType2 == "2" && DateTime.Parse(swap2.NearTenor) >= DateTime.Parse(swap2.FarTenor))
                    {
                        return 3;
                    }
                    return 0;
                }
                
              
            }
            return -1;
            
        }
    }
}
