/*
 * Evaluates and applies promotion rules to the rows of a sale. GetList cuts a plan's condition
 * string into LogicalExpression parts, and CreateParmModel parses their operands. GetParamData
 * values those operands from the group totals built by GetALLModel, GetClsModel, GetBrandModel and
 * GetItemModel, and JudgeCondition combines the comparisons. The ExecResultOfAdd,
 * ExecResultOfReduce and ExecResultOfTOT families then edit the rows in place: they change prices
 * and money, split rows to cap a quota, append gift rows, and record plans in each row's ListPlan,
 * TotPlan and CurPlan. RollBackLast takes a failed plan off a row and falls back to the cheapest
 * plan in its list that still passes, so those per-row plan lists are the state every path reads
 * and edits.
 */
using System;
using System.Collections.Generic;

using iShop4POS.MODEL;
using System.Windows.Forms;

namespace iShop4POS
{
    /// <summary>
    /// 通过计算结果进行促销判断帮助类
    /// </summary>
    public static class PromotionHelper
    {
        #region 接口

        /// <summary>
        /// 把表达式转化为List结构
        /// </summary>
        /// <param name="ruleExpression">规则表达式</param>
        /// <returns>数据帮助结构</returns>
        public static List<LogicalExpression> GetList(string ruleExpression)
        {
            // Only outer spaces go here; inner spaces are dropped one character at a time further
            // down.
            ruleExpression = ruleExpression.Trim();

            List<LogicalExpression> listLogicalExpression = new List<LogicalExpression>();

            // One string per character lets the loop react to each & and | as it arrives.
            string[] arrTemp = toStringArray(ruleExpression);

            // i only advances when a character is kept, so the loop can read a separator twice
            // (see below).
            int i = 0;
            string str = string.Empty;
            while (i < arrTemp.Length)
            {
                // Each character is trimmed before it is appended, so a space becomes empty and 'A
                // > 1' builds as 'A>1'.
                str += arrTemp[i].ToString().Trim();

                // An & or | closes the part built so far. The separator was just appended, so it
                // is cut off before parsing. Because the loop continues without advancing i, the
                // same separator is read again into the now empty buffer. There its length is 1,
                // so the test fails and i moves on. The separator thus becomes the first character
                // of the next part: 'A>1&B>2' yields 'A>1' and '&B>2', and GetListLogical reads
                // that prefix to set IsAnd.
                if (arrTemp[i].ToString() == "&" || arrTemp[i].ToString() == "|")
                {
                    // A buffer holding only the separator lands here as the start of a new part
                    // and must be kept, not parsed.
                    if (str != string.Empty && str.Length > 1)
                    {
                        str = str.Substring(0, str.Length - 1);

                        // Parts that GetListLogical rejects (empty or one character) are dropped;
                        // the object added is a second parse of the same string.
                        LogicalExpression lgModel = GetListLogical(str);
                        if (lgModel != null) listLogicalExpression.Add(GetListLogical(str));

                        str = string.Empty;
                        continue;
                    }
                }
                i++;
            }

            // The text after the last separator, or the whole expression when it has none, is
            // parsed here.
            if (str != string.Empty)
            {
                LogicalExpression lgModel = GetListLogical(str);
                if (lgModel != null) listLogicalExpression.Add(GetListLogical(str));

                str = string.Empty;
            }

            // Parts keep the order of the expression, and JudgeCondition walks them in that order.
            return listLogicalExpression;
        }

        /// <summary>
        /// 转换字符数组
        /// </summary>
        /// <param name="str">表达式</param>
        /// <returns>转换字符数组</returns>
        public static string[] toStringArray(string str)
        {
            // Returns one single-character string per character, in order; an empty input gives an
            // empty array, and GetList then returns an empty list.
            string[] arrTemp = new string[str.Length];

            for (int i = 0; i < str.Length; i++)
                arrTemp[i] = str.Substring(i, 1);

            return arrTemp;
        }

        /// <summary>
        /// 解析逻辑表达式
        /// </summary>
        /// <param name="expression">逻辑表达式</param>
        /// <returns>逻辑公式</returns>
        public static LogicalExpression GetListLogical(string expression)
        {
            // Empty and one-character parts give null, which GetList drops.
            if (expression == string.Empty || expression.Length == 1) return null;

            // Upper-casing lets commands, [AMT]/[QTY] tags and type names be written in any case;
            // every later search works on this copy.
            string tempStr = expression.ToUpper();
            LogicalExpression lgExpression = new LogicalExpression();

            // The leading separator left by GetList tells how this part joins the earlier ones: |
            // clears IsAnd and & sets it. A part without one keeps LogicalExpression's own IsAnd
            // value. Both characters are stripped so they never reach the operands.
            if (tempStr.Contains("|"))
            {
                tempStr = tempStr.Replace("|", string.Empty);
                lgExpression.IsAnd = false;
            }

            if (tempStr.Contains("&"))
            {
                tempStr = tempStr.Replace("&", string.Empty);
                lgExpression.IsAnd = true;
            }

            // Command words are removed from the text and stored in CommandName. If several
            // appear, the last one checked wins; the order is SEND, REDUCE, ADD, LIMIT, DOUBLE.
            // JudgeCondition treats ADD, LIMIT and DOUBLE parts as carriers of special data rather
            // than comparisons.
            if (tempStr.ToUpper().Contains("SEND"))
            {
                tempStr = tempStr.Replace("SEND", string.Empty);
                lgExpression.CommandName = "SEND";
            }

            if (tempStr.ToUpper().Contains("REDUCE"))
            {
                tempStr = tempStr.Replace("REDUCE", string.Empty);
                lgExpression.CommandName = "REDUCE";
            }

            if (tempStr.ToUpper().Contains("ADD"))
            {
                tempStr = tempStr.Replace("ADD", string.Empty);
                lgExpression.CommandName = "ADD";
            }

            if (tempStr.ToUpper().Contains("LIMIT"))
            {
                tempStr = tempStr.Replace("LIMIT", string.Empty);
                lgExpression.CommandName = "LIMIT";
            }

            if (tempStr.ToUpper().Contains("DOUBLE"))
            {
                tempStr = tempStr.Replace("DOUBLE", string.Empty);
                lgExpression.CommandName = "DOUBLE";
            }

            // Each search for a comparison flag overwrites the previous one. The two-character
            // forms are checked last, so '>=' wins over the '>' it contains. A flag at position 0
            // is ignored because a Result operand must stand to its left. Example: 'T1>=T2' finds
            // '=' at 3, then '>' at 2, then '>=' at 2, so LogicaFlag is '>='.
            int indexValue = 0;
            indexValue = tempStr.IndexOf("=");
            if (indexValue > 0) lgExpression.LogicaFlag = "=";

            indexValue = tempStr.IndexOf(">");
            if (indexValue > 0) lgExpression.LogicaFlag = ">";

            indexValue = tempStr.IndexOf("<");
            if (indexValue > 0) lgExpression.LogicaFlag = "<";

            indexValue = tempStr.IndexOf(">=");
            if (indexValue > 0) lgExpression.LogicaFlag = ">=";

            indexValue = tempStr.IndexOf("<=");
            if (indexValue > 0) lgExpression.LogicaFlag = "<=";

            // indexValue still holds the last search ('<='), which may be -1, so it is reset to
            // the position of the flag actually chosen.
            if (lgExpression.LogicaFlag != string.Empty) indexValue = tempStr.IndexOf(lgExpression.LogicaFlag);

            // Arithmetic operators are found the same way: the last one found among + - * / wins,
            // and position 0 is ignored, so a leading minus sign is not an operator.
            int indexOperator = 0;
            indexOperator = tempStr.IndexOf("+");
            if (indexOperator > 0) lgExpression.Operator = "+";

            indexOperator = tempStr.IndexOf("-");
            if (indexOperator > 0) lgExpression.Operator = "-";

            indexOperator = tempStr.IndexOf("*");
            if (indexOperator > 0) lgExpression.Operator = "*";

            indexOperator = tempStr.IndexOf("/");
            if (indexOperator > 0) lgExpression.Operator = "/";

            // indexOperator holds the '/' search at this point, so it is reset to the position of
            // the operator chosen.
            if (lgExpression.Operator != string.Empty) indexOperator = tempStr.IndexOf(lgExpression.Operator);


            // With a flag, the text left of it is Result, and the text right of it is ParmA, or
            // ParmA and ParmB when an operator follows the flag. Without a flag, the whole part
            // becomes Result and both parameters stay unset, which JudgeCondition skips. Example:
            // '[AMT]ALL>=T1*R1' gives Result '[AMT]ALL', ParmA 'T1', Operator '*' and ParmB 'R1'.
            if (indexValue > 0)
            {
                lgExpression.Result = CreateParmModel(tempStr.Substring(0, indexValue));

                if (indexOperator > 0)
                {
                    // The operator is expected right of the flag. ParmA's length runs from the
                    // flag's end to the operator, and ParmB takes everything after the operator.
                    lgExpression.ParmA = CreateParmModel(tempStr.Substring(indexValue + lgExpression.LogicaFlag.Length, indexOperator - indexValue - lgExpression.LogicaFlag.Length));
                    lgExpression.ParmB = CreateParmModel(tempStr.Substring(indexOperator + lgExpression.Operator.Length, tempStr.Length - indexOperator - lgExpression.Operator.Length));
                }
                else
                {
                    // With no operator, everything after the flag is ParmA.
                    lgExpression.ParmA = CreateParmModel(tempStr.Substring(indexValue + lgExpression.LogicaFlag.Length, tempStr.Length - indexValue - lgExpression.LogicaFlag.Length));
                }
            }
            else
            {
                lgExpression.Result = CreateParmModel(tempStr);
            }

            return lgExpression;
        }

        /// <summary>
        /// 创建参数模型
        /// </summary>
        /// <param name="parmStr">表达式参数</param>
        /// <returns>参数模型</returns>
        public static ParmModel CreateParmModel(string parmStr)
        {
            // An empty operand, such as nothing after an operator, gives null; GetParamData turns
            // null into 0.
            if (parmStr == string.Empty) return null;

            ParmModel parm = new ParmModel();
            // SourceStr keeps the operand with its tags; CheckDiscount compares operands by this
            // string.
            parm.SourceStr = parmStr;

            // [AMT] and [QTY] choose whether a group operand is valued by money or by quantity;
            // the tags are removed before the type is read.
            if (parmStr.Contains("[AMT]"))
            {
                parmStr = parmStr.Replace("[AMT]", string.Empty);
                parm.IsAmt = true;
            }

            if (parmStr.Contains("[QTY]"))
            {
                parmStr = parmStr.Replace("[QTY]", string.Empty);
                parm.IsQty = true;
            }

            // The type is chosen by substring, each match overwriting the last, and longer names
            // are checked later. So 'ITEM1' (which also contains T) ends as ITEM, and 'BRAND1'
            // (which contains R) ends as BRAND. 'T2' gives T and 'R1' gives R.
            if (parmStr.Contains("T"))
            {
                parm.TypeNo = "T";
            }

            if (parmStr.Contains("R"))
            {
                parm.TypeNo = "R";
            }

            if (parmStr.Contains("ALL"))
            {
                parm.TypeNo = "ALL";
            }

            if (parmStr.Contains("CLS"))
            {
                parm.TypeNo = "CLS";
            }

            if (parmStr.Contains("BRAND"))
            {
                parm.TypeNo = "BRAND";
            }

            if (parmStr.Contains("ITEM"))
            {
                parm.TypeNo = "ITEM";
            }

            if (parmStr.Contains("BARCODE"))
            {
                parm.TypeNo = "BARCODE";
            }

            // CodeNo is the operand without tags, such as 'CLS1' or a bare 'CLS'. GetParamData
            // uses it as the parameter key, and a CodeNo equal to TypeNo means the current row's
            // own group.
            parm.CodeNo = parmStr;

            // IsN marks an operand made of the type name followed by a single N, such as 'TN'.
            if (parm.CodeNo.Length == parm.TypeNo.Length + 1 && parm.CodeNo.EndsWith("N")) //数字串
            {
                parm.IsN = true;
            }

            // Group operands with neither tag default to quantity, so a bare 'ALL' compares the
            // total quantity.
            if (parm.TypeNo == "ALL" || parm.TypeNo == "CLS" || parm.TypeNo == "BRAND" || parm.TypeNo == "ITEM" || parm.TypeNo == "BARCODE")
            {
                if (!parm.IsAmt && !parm.IsQty) parm.IsQty = true; //默认条件为数量
            }

            return parm;
        }

        /// <summary>
        /// 获取结果
        /// </summary>
        /// <param name="Operator">操作运算符</param>
        /// <param name="parmA">参数A</param>
        /// <param name="parmB">参数B</param>
        /// <returns>返回是否可以参与促销</returns>
        public static decimal GetResult(string Operator, decimal parmA, decimal parmB)
        {
            decimal decResult = 0;

            // Combines ParmA and ParmB. Operator is empty when a part has only ParmA; the default
            // case then adds the 0 used for the missing ParmB, so the result is ParmA itself.
            switch (Operator)
            {
                case "+":
                    decResult = parmA + parmB;
                    break;

                case "-":
                    decResult = parmA - parmB;
                    break;

                case "*":
                    decResult = parmA * parmB;
                    break;

                case "/":
                    // Division by zero gives 0 instead of throwing; JudgeCondition then leaves
                    // times unchanged, since it only divides by a nonzero right side.
                    if (parmB == 0)
                    {
                        decResult = 0;
                        break;
                    }

                    decResult = parmA / parmB;
                    break;

                default:
                    decResult = parmA + parmB;
                    break;
            }

            return decResult;
        }

        /// <summary>
        /// 获取参数数据
        /// </summary>
        /// <param name="parm">参数模型</param>
        /// <param name="dicPram">参数数据</param>
        /// <param name="curSale">当前小票信息</param>
        /// <param name="allModel">总的数量和金额</param>
        /// <param name="listCls">分类的数量和金额</param>
        /// <param name="listBrand">品牌的数量和金额</param>
        /// <param name="itemModel">货品的数量和金额</param>
        /// <returns>参数数据</returns>
        public static decimal GetParamData(ParmModel parm, Dictionary<string, string> dicPram, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel itemModel, t_rm_saleflow curRow)
        {
            // An operand is worth 0 when it is null, when its group is not found, or when its
            // TypeNo has no case below, for example BARCODE.
            decimal retValue = 0;
            if (parm == null) return retValue;

            switch (parm.TypeNo)
            {
                // For ALL, CLS and BRAND, when both tags are set the quantity line runs second and
                // wins.
                case "ALL":
                    if (parm.IsAmt) retValue = allModel.Amt;
                    if (parm.IsQty) retValue = allModel.Qty;
                    break;
                case "CLS":
                    string clsNo = string.Empty;
                    // A bare 'CLS' means the current row's class; a numbered code such as 'CLS1'
                    // is looked up in the plan parameters. The Dictionary indexer throws
                    // KeyNotFoundException when that key is missing.
                    if (parm.TypeNo == parm.CodeNo)
                    {
                        clsNo = curRow.item_clsno.Trim();
                    }
                    else
                    {
                        clsNo = dicPram[parm.CodeNo];
                    }

                    // Class totals are keyed by each class code and its shorter prefixes (see
                    // GetClsModel), so a parameter naming a parent class still finds a group.
                    GroupModel clsM = listCls.Find(delegate(GroupModel o) { return o.GroupNo == clsNo; });
                    if (clsM == null) return retValue;
                    if (parm.IsAmt) retValue = clsM.Amt;
                    if (parm.IsQty) retValue = clsM.Qty;
                    break;
                case "BRAND":
                    string brandNo = string.Empty;
                    // Same rule as for classes; the current row's brand is trimmed to match the
                    // trimmed keys built by GetBrandModel.
                    if (parm.TypeNo == parm.CodeNo)
                    {
                        brandNo = curRow.item_brand.Trim();
                    }
                    else
                    {
                        brandNo = dicPram[parm.CodeNo];
                    }

                    GroupModel brandM = listBrand.Find(delegate(GroupModel o) { return o.GroupNo == brandNo; });
                    if (brandM == null) return retValue;
                    if (parm.IsAmt) retValue = brandM.Amt;
                    if (parm.IsQty) retValue = brandM.Qty;
                    break;

                case "ITEM":
                    string itemNo = string.Empty;
                    // A bare 'ITEM' reads the current row itself: source_price, a unit price
                    // rather than a total, for [AMT], and sale_qnty for [QTY]. A numbered ITEM
                    // operand reads the itemModel totals passed in; the looked-up item number does
                    // not select anything.
                    if (parm.TypeNo == parm.CodeNo)
                    {
                        itemNo = curRow.item_no;

                        if (parm.IsAmt) retValue = curRow.source_price;
                        if (parm.IsQty) retValue = curRow.sale_qnty;
                    }
                    else
                    {
                        itemNo = dicPram[parm.CodeNo];

                        if (parm.IsAmt) retValue = itemModel.Amt;
                        if (parm.IsQty) retValue = itemModel.Qty;
                    }
                    break;

                // T and R operands are the plan's numeric settings, such as a threshold T1 or a
                // rate R1, converted by SIString.TryDec; a missing key gives 0.
                case "T":
                    if (dicPram.ContainsKey(parm.CodeNo))
                        retValue = SIString.TryDec(dicPram[parm.CodeNo]);
                    else
                    retValue = 0;
                    break;

                case "R":
                    if (dicPram.ContainsKey(parm.CodeNo))
                        retValue = SIString.TryDec(dicPram[parm.CodeNo]);
                    else
                        retValue = 0;
                    break;

            }

            return retValue;
        }

        /// <summary>
        /// 检查是否是折扣类的
        /// </summary>
        /// <param name="lgModel">逻辑表达式模型</param>
        /// <returns>是否为折扣</returns>
        private static bool CheckDiscount(LogicalExpression lgModel)
        {
            // Only a multiplication can be a discount, and all three operands must be present.
            if (lgModel.Operator != "*") return false;

            if (lgModel.Result == null || lgModel.ParmA == null || lgModel.ParmB == null) return false;

            //如果满足 T*R类型的满足条件的计算，就视为折扣
            if ((lgModel.Result.SourceStr == lgModel.ParmB.SourceStr && lgModel.ParmA.TypeNo == "R") || 
                (lgModel.Result.SourceStr == lgModel.ParmA.SourceStr && lgModel.ParmB.TypeNo == "R"))
            { 
                return true;
            }

            return false;
        }

        /// <summary>
        /// 判断条件
        /// </summary>
        /// <param name="listSaleFlow">总销售</param>
        /// <param name="allModel">总的数量和金额</param>
        /// <param name="listCls">分类的数量和金额</param>
        /// <param name="listBrand">品牌的数量和金额</param>
        /// <param name="itemModel">货品的数量和金额</param>
        /// <param name="curSale">当前行内容</param>
        /// <param name="expression">当前满足的条件公式</param>
        /// <param name="dicPram">参数字典</param>
        /// <param name="specialExpression">满送特殊公式：存储满送特殊数据</param>
        /// <returns>判断条件结果是否满足达到促销的条件</returns>
        public static bool JudgeCondition(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel itemModel, t_rm_saleflow curSale, string expression, Dictionary<string, string> dicPram, ref LogicalExpression specialExpression)
        {
            // This overload is for callers that do not need the times ratio; it is computed and
            // then discarded.
            decimal times = 0;
            return JudgeCondition(listSaleFlow, allModel, listCls, listBrand, itemModel, curSale, expression, dicPram, ref specialExpression, ref times);
        }

        /// <summary>
        /// 判断条件
        /// </summary>
        /// <param name="listSaleFlow">总销售</param>
        /// <param name="allModel">总的数量和金额</param>
        /// <param name="listCls">分类的数量和金额</param>
        /// <param name="listBrand">品牌的数量和金额</param>
        /// <param name="itemModel">货品的数量和金额</param>
        /// <param name="curSale">当前行内容</param>
        /// <param name="expression">当前满足的条件公式</param>
        /// <param name="dicPram">参数字典</param>
        /// <param name="specialExpression">满送特殊公式：存储满送特殊数据</param>
        /// <returns>判断条件结果是否满足达到促销的条件</returns>
        public static bool JudgeCondition(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel itemModel, t_rm_saleflow curSale, string expression, Dictionary<string, string> dicPram, ref LogicalExpression specialExpression, ref decimal times)
        {
            // Both ref outputs are reset first, so a caller never sees values left from an earlier
            // call.
            specialExpression = null;
            times = 0;

            // A plan without a condition always passes, while a condition that parses to no parts
            // fails.
            if (string.IsNullOrEmpty(expression)) return true;
            List<LogicalExpression> listLg = GetList(expression);

            if (listLg.Count == 0) return false;

            // judgeRet carries the running outcome. notSatisfy counts failed Or parts since the
            // last passing And part, and satifyCount counts every part that reached a comparison.
            bool judgeRet = true;

            int notSatisfy = 0;
            int satifyCount = 0;

            decimal dResult = 0;

            decimal dParmA = 0;

            decimal dParmB = 0;

            decimal dParmCompareResult = 0;

            foreach (LogicalExpression lgModel in listLg)
            {
                // Once a part leaves judgeRet false, the remaining parts are not evaluated. Only
                // an And part can do that, because failed Or parts reset it below.
                if (judgeRet == false)
                    break;

                #region 满送扩展判断
                // ADD, LIMIT and DOUBLE parts are not compared; the last one seen is handed back
                // through specialExpression.
                if (lgModel.CommandName == "ADD" || lgModel.CommandName == "LIMIT" || lgModel.CommandName == "DOUBLE")
                {
                    specialExpression = lgModel;

                    continue;
                }
                #endregion

                // A part without a Result, or without any parameter (such as a bare command), is
                // skipped and does not count in satifyCount.
                if (lgModel.Result == null) continue;
                dResult = GetParamData(lgModel.Result, dicPram, allModel, listCls, listBrand, itemModel, curSale);

                if (lgModel.ParmA == null && lgModel.ParmB == null) continue;

                // A missing parameter counts as 0, so a lone ParmA passes through GetResult
                // unchanged.
                if (lgModel.ParmA != null) dParmA = GetParamData(lgModel.ParmA, dicPram, allModel, listCls, listBrand, itemModel, curSale);
                else dParmA = 0;

                if (lgModel.ParmB != null) dParmB = GetParamData(lgModel.ParmB, dicPram, allModel, listCls, listBrand, itemModel, curSale);
                else dParmB = 0;

                // times is the left side divided by the right side; Result 250 against a threshold
                // of 100 gives 2.5. Each later part with a nonzero right side overwrites it, so
                // the last such part decides the value.
                dParmCompareResult = GetResult(lgModel.Operator, dParmA, dParmB);
                if (dParmCompareResult != 0)
                    times = dResult / dParmCompareResult;

                // An unknown or missing flag counts as a failed comparison.
                switch (lgModel.LogicaFlag)
                {
                    case ">":
                        if (dResult > dParmCompareResult)
                            judgeRet = true;
                        else
                            judgeRet = false;
                        break;

                    case ">=":
                        if (dResult >= dParmCompareResult)
                            judgeRet = true;
                        else
                            judgeRet = false;
                        break;
                        
                    case "=":
                        if (dResult == dParmCompareResult)
                            judgeRet = true;
                        else
                            judgeRet = false;
                        break;

                    case "<":
                        if (dResult < dParmCompareResult)
                            judgeRet = true;
                        else
                            judgeRet = false;
                        break;

                    case "<=":
                        if (dResult <= dParmCompareResult)
                            judgeRet = true;
                        else
                            judgeRet = false;
                        break;
                    
                    default:
                        judgeRet = false;
                        break;
                }

                // A failed Or part does not stop the walk: it is counted, and judgeRet is set back
                // to true so a later part can still satisfy the condition.
                if (!lgModel.IsAnd && !judgeRet)
                {
                    notSatisfy++;
                    judgeRet = true;
                }

                // A passing And part clears the failure count, so only Or failures after it are
                // weighed at the end.
                if (lgModel.IsAnd)
                {
                    if (judgeRet == true) notSatisfy = 0;
                }

                satifyCount++;
            }

            // The condition fails when every evaluated part is a failed Or part. Example: '|X|Y'
            // parses to '|X' and '|Y'. If both are false, satifyCount 2 equals notSatisfy 2 and
            // the result is false. If Y is true, notSatisfy stays 1 and the result is true.
            if (satifyCount == notSatisfy && satifyCount != 0)
                return false;

            // Otherwise the outcome of the last evaluated part stands, and it is false only when
            // an And part failed. If every part was skipped, the result is true.
            return judgeRet;
        }
        #endregion

        #region 加价

        /// <summary>
        /// 执行加价的结果代码
        /// </summary>
        /// <param name="listSaleFlow">总销售</param>
        /// <param name="allModel">总的数量和金额</param>
        /// <param name="listCls">分类的数量和金额</param>
        /// <param name="listBrand">品牌的数量和金额</param>
        /// <param name="itemModel">货品的数量和金额</param>
        /// <param name="curSale">当前行内容</param>
        /// <param name="planModel">优惠方案信息</param>
        /// <param name="specialExpression">满送特殊公式：存储满送特殊数据</param>
        /// <returns>判断条件结果是否满足达到促销的条件</returns>
        public static bool ExecResultOfAdd(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel itemModel, t_rm_saleflow curSale, t_rm_plan_master planModel, LogicalExpression specialExpression)
        {
            // Nothing is applied without a plan, a result string and a parameter dictionary.
            if (planModel == null) return false;

            //没有结果返回值
            if (string.IsNullOrEmpty(planModel.rule_result)) return false;

            if (planModel.DicParm == null) return false;

            // Dispatch by rule: PS, PE and PQ set a fixed special price, while DD and DQ share one
            // handler that applies a rate to the source price. Any other rule returns false.
            switch (planModel.rule_no)
            {
                case "PS": return ExecResultOfAddForPS(listSaleFlow, allModel, listCls, listBrand, itemModel, curSale, planModel, specialExpression);
                case "PE": return ExecResultOfAddForPE(listSaleFlow, allModel, listCls, listBrand, itemModel, curSale, planModel, specialExpression);
                case "PQ": return ExecResultOfAddForPQ(listSaleFlow, allModel, listCls, listBrand, itemModel, curSale, planModel, specialExpression);
                case "DD": return ExecResultOfAddForDD(listSaleFlow, allModel, listCls, listBrand, itemModel, curSale, planModel, specialExpression);
                case "DQ": return ExecResultOfAddForDD(listSaleFlow, allModel, listCls, listBrand, itemModel, curSale, planModel, specialExpression);
            }

            return false;
        }

        /// <summary>
        /// 执行加价的结果代码
        /// </summary>
        /// <param name="listSaleFlow">总销售</param>
        /// <param name="allModel">总的数量和金额</param>
        /// <param name="listCls">分类的数量和金额</param>
        /// <param name="listBrand">品牌的数量和金额</param>
        /// <param name="itemModel">货品的数量和金额</param>
        /// <param name="curSale">当前行内容</param>
        /// <param name="planModel">优惠方案信息</param>
        /// <param name="specialExpression">满送特殊公式：存储满送特殊数据</param>
        /// <returns>判断条件结果是否满足达到促销的条件</returns>
        public static bool ExecResultOfAddForPS(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel itemModel, t_rm_saleflow curSale, t_rm_plan_master planModel, LogicalExpression specialExpression)
        {
            // Special-price plans only apply to an item range; any other range_flag leaves the
            // rows untouched.
            if (planModel.range_flag != "I") return false; //特价只有货号范围

            decimal decResult = 0;
            decimal decQty = 0;
            string itemNo = curSale.item_no;

            // T2 is the quantity allowed at the special price and R1 is the special price itself.
            // Without a price nothing happens, and a missing or zero T2 becomes 999999, in effect
            // no limit.
            if (planModel.DicParm.ContainsKey("T2"))
                decQty = SIString.TryDec(planModel.DicParm["T2"]);
            else
                decQty = 0;

            if (planModel.DicParm.ContainsKey("R1"))
                decResult = SIString.TryDec(planModel.DicParm["R1"]);
            else
                decResult = 0;

            if (decResult == 0) return false;
            if (decQty == 0) decQty = 999999;

            // An index loop is used because rows may be inserted during the walk. decQty is the
            // quota still available, and it is used up in list order.
            for (int i = 0; i < listSaleFlow.Count; i++)
            {
                t_rm_saleflow dr = listSaleFlow[i];
                // Rows with a zero sale price, such as gift rows priced at zero, take no part in
                // price plans.
                if (dr.sale_price == 0) continue;
                // Only rows that SIString.CheckString matches against the current row's item
                // number are considered.
                if (!SIString.CheckString(dr.item_no, itemNo)) continue;

                t_rm_plan_master_extend promoteModel = new t_rm_plan_master_extend();
                promoteModel.PlanModel = planModel;
                promoteModel.has_spe_price = decResult;

                // Every matching row gets the plan in its ListPlan, so RollBackLast can fall back
                // to it later, even on rows that do not get the price now.
                if (PlanExist(dr.ListPlan, promoteModel) < 0)
                    dr.ListPlan.Add(promoteModel);

                // A row already cheaper than this special price keeps its price. With no current
                // plan it is skipped. If its plan has the same rule_no, its quantity still uses up
                // quota. If its plan has a different rule, it falls through and is handled like
                // any other row.
                if (dr.sale_price < promoteModel.has_spe_price)
                {
                    if (dr.CurPlan == null) continue;
                    if (dr.CurPlan.PlanModel.rule_no == planModel.rule_no)
                    { 
                        decQty = decQty - dr.sale_qnty;
                        continue;
                    }
                }

                if (decQty > 0)
                {                  
                    //这里不用判断大于0，因为进来的一定大于0，结果肯定是只有好干净数量
                    if (dr.sale_qnty <= decQty) //数量大于特价的情况，那么显示为特价
                    {
                        decQty = decQty - dr.sale_qnty;
                    }
                    else //数量小于特价
                    {
                        // When the row is larger than the quota, a copy takes the excess quantity
                        // and is inserted right after it. i is advanced so the loop does not visit
                        // the copy, and the original keeps exactly the quota. Example: quota 3, a
                        // row of 5 at source 8, R1 5: the copy gets 2 and is rolled back, and the
                        // original becomes 3 at 5.00 = 15.00.
                        t_rm_saleflow newSaleFlow = dr.Clone() as t_rm_saleflow;
                        newSaleFlow.sale_qnty = dr.sale_qnty - decQty;
                        newSaleFlow.sale_money = newSaleFlow.sale_qnty * newSaleFlow.sale_price;
                        newSaleFlow.source_money = newSaleFlow.source_price * newSaleFlow.sale_qnty;

                        i++;
                        listSaleFlow.Insert(i, newSaleFlow);

                        // The copy is first marked with this plan so that RollBackLast, with
                        // isCurrentCheck, removes that plan from the copy. The copy then falls
                        // back to another plan in its list or to its source price.
                        if (newSaleFlow.CurPlan == null)
                        {
                            newSaleFlow.CurPlan = promoteModel;
                        }
                        else if (newSaleFlow.CurPlan.has_spe_price != promoteModel.has_spe_price)
                            newSaleFlow.CurPlan = promoteModel;
                        RollBackLast(listSaleFlow, allModel, listCls, listBrand, itemModel, newSaleFlow, true);

                        // RollBackLast sets only the price and plan, so the copy's money and its
                        // discount (source price minus sale price, times quantity) are recomputed
                        // here.
                        newSaleFlow.spec_flag = string.Empty;
                        newSaleFlow.source_money = newSaleFlow.source_price * newSaleFlow.sale_qnty;
                        newSaleFlow.sale_money = newSaleFlow.sale_price * newSaleFlow.sale_qnty;

                        newSaleFlow.pref_amt = (newSaleFlow.source_price - newSaleFlow.sale_price) * newSaleFlow.sale_qnty;

                        dr.sale_qnty = decQty;

                        decQty = 0;
                    }

                    dr.spec_flag = string.Empty;
                    // The special price is rounded to two decimals by GetMathRound before the
                    // money is recomputed.
                    dr.sale_price = GetMathRound(promoteModel.has_spe_price);
                    dr.sale_money = dr.sale_price * dr.sale_qnty;
                    dr.source_money = dr.source_price * dr.sale_qnty;
                    dr.CurPlan = promoteModel;
                }
                else
                {
                    // With the quota used up, rows past it keep this plan only as a fallback. A
                    // row without a plan only gets its source price back. A row with a plan is
                    // pointed at this plan when the prices differ, then rolled back, which drops
                    // the current plan and picks the cheapest remaining one that still passes.
                    if (PlanExist(dr.ListPlan, promoteModel) < 0)
                        dr.ListPlan.Add(promoteModel);

                    if (dr.CurPlan == null) dr.sale_price = dr.source_price;
                    else
                    {
                        if (dr.CurPlan.has_spe_price != promoteModel.has_spe_price)
                            dr.CurPlan = promoteModel;

                        RollBackLast(listSaleFlow, allModel, listCls, listBrand, itemModel, dr, true);
                    }
                }
            }

            // Returns true whenever the preconditions held, whether or not any row changed.
            return true;
        }

        /// <summary>
        /// 执行加价的结果代码
        /// </summary>
        /// <param name="listSaleFlow">总销售</param>
        /// <param name="allModel">总的数量和金额</param>
        /// <param name="listCls">分类的数量和金额</param>
        /// <param name="listBrand">品牌的数量和金额</param>
        /// <param name="itemModel">货品的数量和金额</param>
        /// <param name="curSale">当前行内容</param>
        /// <param name="planModel">优惠方案信息</param>
        /// <param name="specialExpression">满送特殊公式：存储满送特殊数据</param>
        /// <returns>判断条件结果是否满足达到促销的条件</returns>
        public static bool ExecResultOfAddForPE(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel itemModel, t_rm_saleflow curSale, t_rm_plan_master planModel, LogicalExpression specialExpression)
        {
            // Same item-only rule as PS; here R1 is the price given to every second unit.
            if (planModel.range_flag != "I") return false; //特价只有货号范围

            decimal decResult = 0;
            decimal decQty = 0;
            string itemNo = curSale.item_no;

            if (planModel.DicParm.ContainsKey("R1"))
                decResult = SIString.TryDec(planModel.DicParm["R1"]);
            else
                decResult = 0;

            if (decResult == 0) return false;
            // The special price must be below the current row's sale price.
            if (decResult >= curSale.sale_price) return false;

            //计算明细的数量
            decimal decSalefQty = 0;
            // Totals the quantity of all priced rows of this item.
            foreach (t_rm_saleflow dr in listSaleFlow)
            {
                if (dr.sale_price == 0) continue;
                if (!SIString.CheckString(dr.item_no, itemNo)) continue;
                decSalefQty = decSalefQty + dr.sale_qnty;
            }

            // A total of 0 or 1 cannot form a pair.
            if (decSalefQty == 1 || decSalefQty == 0) return false;

            // The quota is half the total, truncated: the decimal is cast to int before the
            // integer division, so 5 units give 2 and 5.5 units give 5 / 2 = 2.
            decQty = (int)decSalefQty / 2;
            if (decQty <= 0) return false;

            // From here the walk matches ExecResultOfAddForPS. The quota is used in list order,
            // the row that exceeds it is split with the copy taking the excess and being rolled
            // back, and rows past the quota keep the plan only as a fallback.
            for (int i = 0; i < listSaleFlow.Count; i++)
            {
                t_rm_saleflow dr = listSaleFlow[i];
                if (dr.sale_price == 0) continue;
                if (!SIString.CheckString(dr.item_no, itemNo)) continue;

                t_rm_plan_master_extend promoteModel = new t_rm_plan_master_extend();
                promoteModel.PlanModel = planModel;
                promoteModel.has_spe_price = decResult;

                if (PlanExist(dr.ListPlan, promoteModel) < 0)
                    dr.ListPlan.Add(promoteModel);

                // A row already below this price under the same rule counts against the quota;
                // under another rule it is treated like any other row.
                if (dr.sale_price < promoteModel.has_spe_price)
                {
                    if (dr.CurPlan == null) continue;
                    if (dr.CurPlan.PlanModel.rule_no == planModel.rule_no)
                    {
                        decQty = decQty - dr.sale_qnty;
                        continue;
                    }
                }

                if (decQty > 0)
                {
                    //这里不用判断大于0，因为进来的一定大于0，结果肯定是只有好干净数量
                    if (dr.sale_qnty <= decQty) //数量大于特价的情况，那么显示为特价
                    {
                        decQty = decQty - dr.sale_qnty;
                    }
                    else //数量小于特价
                    {
                        // The copy takes the quantity beyond the quota and is inserted after dr,
                        // and dr keeps the quota.
                        t_rm_saleflow newSaleFlow = dr.Clone() as t_rm_saleflow;
                        newSaleFlow.sale_qnty = dr.sale_qnty - decQty;
                        newSaleFlow.sale_money = newSaleFlow.sale_qnty * newSaleFlow.sale_price;
                        newSaleFlow.source_money = newSaleFlow.source_price * newSaleFlow.sale_qnty;

                        i++;
                        listSaleFlow.Insert(i, newSaleFlow);

                        if (newSaleFlow.CurPlan == null) 
                        {
                            newSaleFlow.CurPlan = promoteModel;
                        }
                        else if (newSaleFlow.CurPlan.has_spe_price != promoteModel.has_spe_price)
                                newSaleFlow.CurPlan = promoteModel;

                        RollBackLast(listSaleFlow, allModel, listCls, listBrand, itemModel, newSaleFlow, true);

                        newSaleFlow.spec_flag = string.Empty;
                        newSaleFlow.source_money = newSaleFlow.source_price * newSaleFlow.sale_qnty;
                        newSaleFlow.sale_money = newSaleFlow.sale_price * newSaleFlow.sale_qnty;

                        newSaleFlow.pref_amt = (newSaleFlow.source_price - newSaleFlow.sale_price) * newSaleFlow.sale_qnty;

                        dr.sale_qnty = decQty;

                        decQty = 0;
                    }

                    dr.spec_flag = string.Empty;
                    dr.sale_price = GetMathRound(promoteModel.has_spe_price);
                    dr.sale_money = dr.sale_price * dr.sale_qnty;
                    dr.source_money = dr.source_price * dr.sale_qnty;
                    dr.CurPlan = promoteModel;
                }
                else
                {
                    if (PlanExist(dr.ListPlan, promoteModel) < 0)
                        dr.ListPlan.Add(promoteModel);

                    // A row without a current plan only gets its price reset to the source price.
                    if (dr.CurPlan == null) dr.sale_price = dr.source_price;

                    else
                    {
                        if (dr.CurPlan.has_spe_price != promoteModel.has_spe_price)
                            dr.CurPlan = promoteModel;

                        RollBackLast(listSaleFlow, allModel, listCls, listBrand, itemModel, dr, true);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 执行加价的结果代码
        /// </summary>
        /// <param name="listSaleFlow">总销售</param>
        /// <param name="allModel">总的数量和金额</param>
        /// <param name="listCls">分类的数量和金额</param>
        /// <param name="listBrand">品牌的数量和金额</param>
        /// <param name="itemModel">货品的数量和金额</param>
        /// <param name="curSale">当前行内容</param>
        /// <param name="planModel">优惠方案信息</param>
        /// <param name="specialExpression">满送特殊公式：存储满送特殊数据</param>
        /// <returns>判断条件结果是否满足达到促销的条件</returns>
        public static bool ExecResultOfAddForPQ(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel itemModel, t_rm_saleflow curSale, t_rm_plan_master planModel, LogicalExpression specialExpression)
        {
            // Buy-a-quantity price: once the item named by ITEM1 is bought at least T1 times,
            // every priced row of that item above R1 drops to R1.
            if (planModel.range_flag != "I") return false; //特价只有货号范围

            decimal decResult = 0;
            string itemNo = string.Empty;

            if (planModel.DicParm.ContainsKey("R1"))
                decResult = SIString.TryDec(planModel.DicParm["R1"]);
            else
                decResult = 0;

            if (decResult == 0) return false;
            // As in PE, R1 must undercut the current row's price.
            if (decResult >= curSale.sale_price) return false;

            decimal decSalefQty = 0;
            // T1 is the required quantity; a missing or zero value means the plan cannot apply.
            if (planModel.DicParm.ContainsKey("T1"))
                decSalefQty = SIString.TryDec(planModel.DicParm["T1"]);

            if (decSalefQty == 0) return false;

            if (planModel.DicParm.ContainsKey("ITEM1"))
                itemNo = planModel.DicParm["ITEM1"];

            //1、查询判断条件的货品
            //2、判断高于设置价格的项目数量，存储，判断数量，大于设置的数量执行满买价格
            //如果没有满足，返回false

            if (string.IsNullOrEmpty(itemNo)) return false;

            decimal decResultSalefQty = 0;
            // Counts the quantity of ITEM1 by exact string equality, unlike the CheckString
            // matching used by PS and PE.
            foreach (t_rm_saleflow dr in listSaleFlow)
            {
                if (dr.sale_price == 0) continue;
                if (dr.item_no.Equals(itemNo))
                    decResultSalefQty = decResultSalefQty + dr.sale_qnty;
            }

            // Below the required quantity nothing changes.
            if (decResultSalefQty < decSalefQty) return false;

            // There is no quota here: all rows of the item qualify, and rows already at or below
            // R1 keep their price. Example: T1 3, R1 9, two rows of 2 units at 10: the total of 4
            // passes and both rows become 9.00.
            foreach (t_rm_saleflow dr in listSaleFlow)
            {
                if (dr.sale_price == 0) continue;
                if (dr.sale_price <= decResult) continue;
                if (!dr.item_no.Equals(itemNo)) continue;

                SetResultToSaleflow(planModel, dr, decResult);
            }

            return true;
        }

        /// <summary>
        /// 执行加价的结果代码
        /// </summary>
        /// <param name="listSaleFlow">总销售</param>
        /// <param name="allModel">总的数量和金额</param>
        /// <param name="listCls">分类的数量和金额</param>
        /// <param name="listBrand">品牌的数量和金额</param>
        /// <param name="itemModel">货品的数量和金额</param>
        /// <param name="curSale">当前行内容</param>
        /// <param name="planModel">优惠方案信息</param>
        /// <param name="specialExpression">满送特殊公式：存储满送特殊数据</param>
        /// <returns>判断条件结果是否满足达到促销的条件</returns>
        public static bool ExecResultOfAddForDD(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel itemModel, t_rm_saleflow curSale, t_rm_plan_master planModel, LogicalExpression specialExpression)
        {
            // Rate plan shared by DD and DQ. Every priced row in scope is offered source_price ×
            // R1 and takes it only when that is lower than its current sale price.
            decimal decRate = 0;
            decimal decResult = 0;

            bool isSatisfy = false;

            if (planModel.DicParm.ContainsKey("R1"))
                decRate = SIString.TryDec(planModel.DicParm["R1"]);
            else
                decRate = 0;

            if (decRate == 0) return false;

            foreach (t_rm_saleflow dr in listSaleFlow)
            {
                if (dr.sale_price == 0) continue;
                
                isSatisfy = false;

                if (planModel.range_flag == "A")
                    isSatisfy = true;
                else if (planModel.range_flag == "B")
                {
                    string itemBrand = curSale.item_brand;
                    if (SIString.CheckString(dr.item_brand, itemBrand))
                    {
                        isSatisfy = true;
                    }
                }
                else if (planModel.range_flag == "C")
                {
                    string itemCls = curSale.item_clsno;
                    if (SIString.CheckString(dr.item_clsno, itemCls))
                    {
                        isSatisfy = true;
                    }
                }
                else if (planModel.range_flag == "I")
                {
                    string itemNo = curSale.item_no;
                    if (SIString.CheckString(dr.item_no, itemNo))
                    {
                        isSatisfy = true;
                    }
                }
                else
                    isSatisfy = false;

                if (isSatisfy)
                {
                    // Example: source 20 and R1 0.8 give 16, so a row at 18 drops to 16.00 and a
                    // row already at 15 is left alone.
                    decResult = dr.source_price * decRate;
                    if (dr.sale_price > decResult)
                    {
                        SetResultToSaleflow(planModel, dr, decResult);
                    }
                }
            }

            // Returns true even when no row changed.
            return true;
        }

        /// <summary>
        /// 对结果做运算
        /// </summary>
        /// <param name="planModel">规则模型</param>
        /// <param name="saleflow">销售模型</param>
        /// <param name="specPrice">指定价格</param>
        public static void SetResultToSaleflow(t_rm_plan_master planModel, t_rm_saleflow saleflow, decimal specPrice)
        {
            // Adds the plan record to ListPlan unless a record with the same plan_no and row_id is
            // there, then makes it current. The price is rounded to two decimals and both money
            // fields follow from the quantity; pref_amt is not touched.
            t_rm_plan_master_extend promoteModel = new t_rm_plan_master_extend();
            promoteModel.PlanModel = planModel;
            promoteModel.has_spe_price = specPrice;

            if (PlanExist(saleflow.ListPlan, promoteModel) < 0)
                saleflow.ListPlan.Add(promoteModel);

            saleflow.spec_flag = string.Empty;
            saleflow.sale_price = GetMathRound(promoteModel.has_spe_price);
            saleflow.sale_money = saleflow.sale_price * saleflow.sale_qnty;
            saleflow.source_money = saleflow.source_price * saleflow.sale_qnty;

            saleflow.CurPlan = promoteModel;
        }
        #endregion

        #region 减价
        /// <summary>
        /// 执行减价的结果代码
        /// </summary>
        /// <param name="listSaleFlow">总销售</param>
        /// <param name="allModel">总的数量和金额</param>
        /// <param name="listCls">分类的数量和金额</param>
        /// <param name="listBrand">品牌的数量和金额</param>
        /// <param name="itemModel">货品的数量和金额</param>
        /// <param name="curSale">当前行内容</param>
        /// <returns>判断条件结果是否满足达到促销的条件</returns>
        public static bool ExecResultOfReduce(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel itemModel, t_rm_saleflow curSale)
        {
            // Re-examines a row's current plan after the sale changed; rows without a plan or with
            // a zero price are left alone.
            if (curSale.CurPlan == null) return false;

            if (curSale.sale_price == 0 || curSale.CurPlan == null) return false;

            if (string.IsNullOrEmpty(curSale.CurPlan.PlanModel.rule_result)) return false;

            if (curSale.CurPlan.PlanModel.DicParm == null) return false;

            //没有结果返回值
            if (string.IsNullOrEmpty(curSale.CurPlan.PlanModel.rule_result)) return false;

            LogicalExpression specialExpression = null; //满送特殊信息

            // If the current plan's condition still holds, PS and PE are shared out again over the
            // rows. Their handlers always return false, so this method returns false for them,
            // while any other rule returns true. If the condition no longer holds, the plan is
            // rolled back.
            if (JudgeCondition(listSaleFlow, allModel, listCls, listBrand, itemModel, curSale, curSale.CurPlan.PlanModel.rule_condition, curSale.CurPlan.PlanModel.DicParm, ref specialExpression))
            {
                switch (curSale.CurPlan.PlanModel.rule_no)
                {
                    case "PS": return ExecResultOfReduceForPS(listSaleFlow, allModel, listCls, listBrand, itemModel, curSale);
                    case "PE": return ExecResultOfReduceForPE(listSaleFlow, allModel, listCls, listBrand, itemModel, curSale);
                }

                return true;
            }

            return RollBackLast(listSaleFlow, allModel, listCls, listBrand, itemModel, curSale, true);
        }

        /// <summary>
        /// 执行减价的结果代码
        /// </summary>
        /// <param name="listSaleFlow">总销售</param>
        /// <param name="allModel">总的数量和金额</param>
        /// <param name="listCls">分类的数量和金额</param>
        /// <param name="listBrand">品牌的数量和金额</param>
        /// <param name="itemModel">货品的数量和金额</param>
        /// <param name="curSale">当前行内容</param>
        /// <returns>判断条件结果是否满足达到促销的条件</returns>
        public static bool ExecResultOfReduceForPS(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel itemModel, t_rm_saleflow curSale)
        {
            // The plan is captured first because the rollbacks below may replace or clear
            // curSale.CurPlan.
            t_rm_plan_master_extend curPlan = curSale.CurPlan;

            decimal decQty = 0;
            if (curSale.CurPlan.PlanModel.DicParm.ContainsKey("T2"))
                decQty = SIString.TryDec(curSale.CurPlan.PlanModel.DicParm["T2"]);
            else
                decQty = 0;

            // Here a zero T2 means there is nothing to share out, unlike the add path where it
            // means no limit.
            if (decQty == 0) return false;

            //「特价」不能向前兼容「价格打折两件五折」
            foreach (t_rm_saleflow dr in listSaleFlow)
            {
                // Each row of this item that is under a PE plan with the same plan_no triggers a
                // rollback of curSale, not of the matched row. This drops curSale's current plan
                // and falls back to the cheapest plan in its list that still passes.
                if (dr.sale_price == 0) continue;
                if (!SIString.CheckString(dr.item_no, curSale.item_no)) continue;

                if (dr.CurPlan == null || curSale.CurPlan == null) continue;

               if (dr.CurPlan.PlanModel.rule_no == "PE" && dr.CurPlan.PlanModel.plan_no == curPlan.PlanModel.plan_no)
                    RollBackLast(listSaleFlow, allModel, listCls, listBrand, itemModel, curSale, true);
            }


            // Shares out the T2 quota again in list order; once it reaches 0 the remaining rows
            // are skipped untouched.
            for (int i = 0; i < listSaleFlow.Count; i++)
            {
                t_rm_saleflow dr = listSaleFlow[i];
                if (dr.sale_price == 0) continue;
                if (!SIString.CheckString(dr.item_no, curSale.item_no)) continue;
                if (decQty <= 0) continue;


                // A new record carries the captured plan and its special price.
                t_rm_plan_master_extend promoteModel = new t_rm_plan_master_extend();
                promoteModel.PlanModel = curPlan.PlanModel;
                promoteModel.has_spe_price = curPlan.has_spe_price;

                if (PlanExist(dr.ListPlan, promoteModel) < 0)
                    dr.ListPlan.Add(promoteModel);

                // Rows already at or below the price under the same rule keep it and use up quota.
                if (dr.sale_price <= promoteModel.has_spe_price && dr.CurPlan != null && dr.CurPlan.PlanModel.rule_no == promoteModel.PlanModel.rule_no)
                {
                    decQty = decQty - dr.sale_qnty;
                }
                else
                {
                    dr.spec_flag = string.Empty;
                    GetMathRound(promoteModel.has_spe_price);
                    dr.CurPlan = promoteModel;

                    // When the row is larger than the quota, the inserted copy takes the quota at
                    // the special price and the original keeps the rest and is rolled back; this
                    // is the reverse of the add path. Example: quota 2 and a row of 5 give a copy
                    // of 2 at the special price and an original of 3 back at its fallback price.
                    if (decQty < dr.sale_qnty)
                    {
                        t_rm_saleflow newSaleFlow = dr.Clone() as t_rm_saleflow;
                        if(newSaleFlow.CurPlan == null)
                        {
                            newSaleFlow.CurPlan = promoteModel;
                        }
                        else if (newSaleFlow.CurPlan.has_spe_price != promoteModel.has_spe_price)
                            newSaleFlow.CurPlan = promoteModel;
                        
                        newSaleFlow.sale_qnty = decQty;
                        SetResultToSaleflow(promoteModel.PlanModel, newSaleFlow, promoteModel.has_spe_price);

                        i++;
                        listSaleFlow.Insert(i, newSaleFlow);

                        dr.sale_qnty = dr.sale_qnty - decQty;

                        RollBackLast(listSaleFlow, allModel, listCls, listBrand, itemModel, dr, true);

                        // RollBackLast sets only the price and plan, so the money and discount of
                        // the remainder are recomputed here.
                        dr.spec_flag = string.Empty;
                        dr.sale_money = dr.sale_price * dr.sale_qnty;
                        dr.source_money = dr.source_price * dr.sale_qnty;
                        dr.pref_amt = (dr.source_price - dr.sale_price) * dr.sale_qnty;

                        decQty = 0;
                    }
                    else
                    {
                        // When the whole row fits, it takes the special price and its quantity
                        // comes off the quota.
                        SetResultToSaleflow(promoteModel.PlanModel, dr, promoteModel.has_spe_price);

                        decQty = decQty - dr.sale_qnty;
                    }
                }
            }

            // Always returns false, whatever rows were changed.
            return false;
        }

        /// <summary>
        /// 执行减价的结果代码
        /// </summary>
        /// <param name="listSaleFlow">总销售</param>
        /// <param name="allModel">总的数量和金额</param>
        /// <param name="listCls">分类的数量和金额</param>
        /// <param name="listBrand">品牌的数量和金额</param>
        /// <param name="itemModel">货品的数量和金额</param>
        /// <param name="curSale">当前行内容</param>
        /// <returns>判断条件结果是否满足达到促销的条件</returns>
        public static bool ExecResultOfReduceForPE(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel itemModel, t_rm_saleflow curSale)
        {
            decimal remainingQty = 0;

            t_rm_plan_master_extend curPlan = curSale.CurPlan;

            decimal decSaleQty = 0;

            // Same rollback pass as ExecResultOfReduceForPS; it also totals the item's quantity
            // for the half-quantity quota.
            foreach (t_rm_saleflow dr in listSaleFlow)
            {
                if (dr.sale_price == 0) continue;
                if (!SIString.CheckString(dr.item_no, curSale.item_no)) continue;

                if (dr.CurPlan != null && curSale.CurPlan != null && dr.CurPlan.PlanModel.rule_no == "PE" && dr.CurPlan.PlanModel.plan_no == curPlan.PlanModel.plan_no)
                    RollBackLast(listSaleFlow, allModel, listCls, listBrand, itemModel, curSale, true);

                decSaleQty = decSaleQty + dr.sale_qnty;
            }

            // Half the total, truncated as in ExecResultOfAddForPE, so 7 units give 3.
            remainingQty = (int)decSaleQty / 2;

            for (int i = 0; i < listSaleFlow.Count; i++)
            {
                t_rm_saleflow dr = listSaleFlow[i];
                if (dr.sale_price == 0) continue;
                if (!SIString.CheckString(dr.item_no, curSale.item_no)) continue;
                if (remainingQty <= 0) continue;

                t_rm_plan_master_extend promoteModel = new t_rm_plan_master_extend();
                promoteModel.PlanModel = curPlan.PlanModel;
                promoteModel.has_spe_price = curPlan.has_spe_price;

                if (PlanExist(dr.ListPlan, promoteModel) < 0)
                    dr.ListPlan.Add(promoteModel);

                // Rows already at or below the price under the same rule keep it and use up quota.
                if (dr.sale_price <= promoteModel.has_spe_price && dr.CurPlan != null&&dr.CurPlan.PlanModel.rule_no == promoteModel.PlanModel.rule_no)
                {
                    remainingQty = remainingQty - dr.sale_qnty;
                }
                else
                {
                    dr.spec_flag = string.Empty;
                    GetMathRound(promoteModel.has_spe_price);
                    dr.CurPlan = promoteModel;

                    // The split works as in ExecResultOfReduceForPS, with the copy taking the
                    // quota at the special price. Here the original keeps the remaining quantity
                    // but is also set to the plan's price and made current.
                    if (remainingQty < dr.sale_qnty)
                    {
                        t_rm_saleflow newSaleFlow = dr.Clone() as t_rm_saleflow;
                        if ((newSaleFlow.CurPlan == null))
                        {
                            newSaleFlow.CurPlan = promoteModel;
                        }
                        else if (newSaleFlow.CurPlan.has_spe_price != promoteModel.has_spe_price)
                            newSaleFlow.CurPlan = promoteModel;
                        
                        newSaleFlow.sale_qnty = remainingQty;
                        SetResultToSaleflow(promoteModel.PlanModel, newSaleFlow, promoteModel.has_spe_price);

                        i++;
                        listSaleFlow.Insert(i, newSaleFlow);

                        dr.sale_qnty = dr.sale_qnty - remainingQty;

                        dr.spec_flag = string.Empty;
                        dr.sale_price = GetMathRound(promoteModel.has_spe_price);
                        dr.sale_money = dr.sale_price * dr.sale_qnty;
                        dr.source_money = dr.source_price * dr.sale_qnty;
                        dr.CurPlan = promoteModel;

                        remainingQty = 0;
                    }
                    else
                    {
                        SetResultToSaleflow(promoteModel.PlanModel, dr, promoteModel.has_spe_price);

                        remainingQty = remainingQty - dr.sale_qnty;
                    }
                }
            }

            // Always returns false, whatever rows were changed.
            return false;
        }
        #endregion

        #region 回滚促销
        /// <summary>
        /// 回滚操作
        /// </summary>
        /// <param name="listSaleFlow">总销售</param>
        /// <param name="allModel">总的数量和金额</param>
        /// <param name="listCls">分类的数量和金额</param>
        /// <param name="listBrand">品牌的数量和金额</param>
        /// <param name="itemModel">货品的数量和金额</param>
        /// <param name="curSale">当前行内容</param>
        /// <param name="isCurrentCheck">是否对当前方案先进行检查,因为当前方案进行到了回退,说明已经不满足了,那么进行回滚时可以忽视掉当前方案</param>
        /// <returns>回滚结果是否成功</returns>
        public static bool RollBackLast(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel itemModel, t_rm_saleflow curSale, bool isCurrentCheck)
        {
            // With isCurrentCheck, the row's current plan is taken out of ListPlan and the row
            // goes back to its source price with no discount, so the failed plan cannot be picked
            // again below. If CurPlan is null or not in the list, nothing is reset.
            int index;
            if (isCurrentCheck) //如果是对当前方案先进行检查
            {
                index = PlanExist(curSale.ListPlan, curSale.CurPlan); //先找到当前方案的索引
                if (index >= 0) //如果存在
                {
                    curSale.ListPlan.RemoveAt(index); //先把当前方案移出来，然后对余下的方案重新计算，防止重新计算时它还是满足的

                    curSale.CurPlan = null;
                    curSale.sale_price = curSale.source_price;
                    curSale.sale_money = curSale.sale_price * curSale.sale_qnty;
                    curSale.pref_amt = 0; //现售单优惠金额清零
                }
            }

            // Sorting by has_spe_price ascending means the lowest special price is tried first.
            // Example: with plans at 5 and 7, if the plan at 5 fails it is removed, and the plan
            // at 7 becomes current at 7.00 if it passes.
            curSale.ListPlan.Sort(PlanSort); //按照金额排序

            //开始循环回滚计算，按照不满足条件则去掉，然后重新赋值CurPlan，进而设置价格计算备注金额的方式来处理
            int i = 0;
            LogicalExpression specialExpression = null; //满送特殊信息
            while (i < curSale.ListPlan.Count)
            {
                t_rm_plan_master_extend pm = curSale.ListPlan[i];

                // Plans with no price, no plan model, no result or no parameters are skipped but
                // stay in the list.
                if (pm.has_spe_price == 0)
                {
                    i++;
                    continue;
                }

                if (pm.PlanModel == null)
                {
                    i++;
                    continue;
                }

                //没有结果返回值
                if (string.IsNullOrEmpty(pm.PlanModel.rule_result))
                {
                    i++;
                    continue;
                }

                if (pm.PlanModel.DicParm == null)
                {
                    i++;
                    continue;
                }

                // Each remaining plan's condition is checked again against the whole sale. A
                // failing plan is removed, which shifts the next one into index i, so i is not
                // advanced.
                if (JudgeCondition(listSaleFlow, allModel, listCls, listBrand, itemModel, curSale, pm.PlanModel.rule_condition, pm.PlanModel.DicParm, ref specialExpression))
                {
                    // Only sale_price and CurPlan are set; the money fields are left for the
                    // caller to recompute.
                    curSale.sale_price = GetMathRound(pm.has_spe_price);
                    curSale.CurPlan = pm;
                    return true; //判断通过后则退出并返回true
                }
                else
                {
                    curSale.ListPlan.RemoveAt(i); //判断不通过则移出此方案，继续第二条规则
                }
            }

            // When no plan passes, the row keeps its price: its source price if the reset above
            // ran, otherwise whatever it had.
            return false; //走完了以上代码说明已经循环完了所有方案都没有通过，那么返回false表示没有任何满足
        }
        #endregion

        #region 赠送促销

        /// <summary>
        /// 执行赠送的结果代码
        /// </summary>
        /// <param name="listSaleFlow">总销售</param>
        /// <param name="allModel">总的数量和金额</param>
        /// <param name="listCls">分类的数量和金额</param>
        /// <param name="listBrand">品牌的数量和金额</param>
        /// <param name="itemModel">货品的数量和金额</param>
        /// <param name="planModel">优惠方案信息</param>
        /// <param name="specialExpression">满送特殊公式：存储满送特殊数据</param>
        /// <returns>判断条件结果是否满足达到促销的条件</returns>
        public static bool ExecResultOfTOT(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel listItem, t_rm_plan_master planModel, LogicalExpression specialExpression, decimal times)
        {
            // Dispatches gift and amount-off plans by rule_no. FS shares the FR handler, which
            // adds a multiplier step for it, and other rules return false. The times argument is
            // not passed on.
            if (planModel == null) return false;
            if (planModel.DicParm == null) return false;

            switch (planModel.rule_no)
            {
                case "DA": return ExecResultOfTOTForDA(listSaleFlow, allModel, listCls, listBrand, listItem, planModel, specialExpression);
                case "FG": return ExecResultOfTOTForFG(listSaleFlow, allModel, listCls, listBrand, listItem, planModel, specialExpression);
                case "FI": return ExecResultOfTOTForFI(listSaleFlow, allModel, listCls, listBrand, listItem, planModel, specialExpression);
                case "FR": return ExecResultOfTOTForFR(listSaleFlow, allModel, listCls, listBrand, listItem, planModel, specialExpression);
                case "FS": return ExecResultOfTOTForFR(listSaleFlow, allModel, listCls, listBrand, listItem, planModel, specialExpression);
            }

            return false;
        }

        /// <summary>
        /// 公式特殊处理代码-赠购-买指定货品，高于（低于）指定价格的货品买赠后半价（FR）
        /// </summary>
        /// <param name="listSaleFlow">总销售</param>
        /// <param name="allModel">总的数量和金额</param>
        /// <param name="listCls">分类的数量和金额</param>
        /// <param name="listBrand">品牌的数量和金额</param>
        /// <param name="itemModel">货品的数量和金额</param>
        /// <param name="planModel">优惠方案信息</param>
        /// <param name="specialExpression">满送特殊公式：存储满送特殊数据</param>
        /// <returns>判断条件结果是否满足达到促销的条件</returns>
        public static bool ExecResultOfTOTForFR(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel listItem, t_rm_plan_master planModel, LogicalExpression specialExpression)
        {
            // R1 is the amount to take off the rows in scope, and it must be positive.
            string strNo = string.Empty;
            decimal sourceMoney = 0;
            decimal dec = 0;
            if (planModel.DicParm.ContainsKey("R1"))
                dec = SIString.TryDec(planModel.DicParm["R1"]);
            else
                dec = 0;

            if (dec <= 0) return false;

            // Reads the scope code for brand, class or item ranges; any range other than A needs a
            // code, or nothing happens.
            if (planModel.range_flag == "B")
            {
                if (planModel.DicParm.ContainsKey("BRAND1"))
                    strNo = SIString.TryStr(planModel.DicParm["BRAND1"]).Trim();
            }
            else if (planModel.range_flag == "C")
            {
                if (planModel.DicParm.ContainsKey("CLS1"))
                    strNo = SIString.TryStr(planModel.DicParm["CLS1"]).Trim();
            }
            else if (planModel.range_flag == "I")
            {
                if (planModel.DicParm.ContainsKey("ITEM1"))
                    strNo = SIString.TryStr(planModel.DicParm["ITEM1"]).Trim();
            }

            if (planModel.range_flag != "A")
            {
                if (strNo == string.Empty)
                {
                    return false;
                }
            }

            //存储金额
            foreach (t_rm_saleflow dr in listSaleFlow)
            {
                // Totals the sale_money of priced rows in scope; if that total is 0, the plan does
                // nothing. For class scope, the row's class code passes through SIString.SubChar
                // with the configured code's length before comparing.
                if (dr.sale_price == 0) continue;

                if (planModel.range_flag == "A")
                    sourceMoney = sourceMoney + dr.sale_money;
                else if (planModel.range_flag == "B")
                {
                    if (SIString.CheckString(dr.item_brand, strNo))
                    {
                        sourceMoney = sourceMoney + dr.sale_money;
                    }
                }
                else if (planModel.range_flag == "C")
                {
                    if (SIString.CheckString(SIString.SubChar(dr.item_clsno, strNo.Length), strNo))
                    {
                        sourceMoney = sourceMoney + dr.sale_money;
                    }
                }
                else if (planModel.range_flag == "I")
                {
                    if (SIString.CheckString(dr.item_no, strNo))
                    {
                        sourceMoney = sourceMoney + dr.sale_money;
                    }
                }
            }

            if (sourceMoney == 0) return false;

            //判断批量处理，特定货品全送的情况下，设置减免的数量
            if (planModel.rule_no == "FS")
            {
                // For FS the deduction is multiplied by how many times the threshold T1 fits into
                // the scope's amount, taken from the group models passed in. Example: R1 10, T1
                // 100 and an amount of 350 give 3 and a deduction of 30. A count of 0 leaves the
                // deduction at R1.
                decimal decTemp = 0;
                int iCount = 0;

                if (planModel.DicParm.ContainsKey("T1"))
                    decTemp = SIString.TryDec(planModel.DicParm["T1"]);
                else
                    decTemp = 0;

                if (decTemp <= 0) return false;

                if (planModel.range_flag == "A")
                    iCount = (int)(allModel.Amt / decTemp);
                else if (planModel.range_flag == "B")
                {
                   GroupModel groupModel  = listBrand.Find(delegate (GroupModel o) { return o.GroupNo == strNo; });
                    iCount = (int)(groupModel.Amt / decTemp);
                }
                else if (planModel.range_flag == "C")
                {
                    GroupModel groupModel = listCls.Find(delegate (GroupModel o) { return o.GroupNo == strNo; });
                    iCount = (int)(groupModel.Amt / decTemp);
                }
                else if (planModel.range_flag == "I")
                    iCount = (int)(listItem.Amt / decTemp);

                if (iCount > 0) dec = dec * iCount;
            }

            decimal decToDec = 0;
            bool isSatisfy = false;
            foreach (t_rm_saleflow dr in listSaleFlow)
            {
                if (dr.sale_price == 0) continue;

                // Unless RetailGlobal.IsSpePriceJoinFull is set, rows already carrying a special
                // price are left out.
                if (!RetailGlobal.IsSpePriceJoinFull && dr.sale_price != dr.source_price)
                    continue;

                // Stops once the whole deduction has been spent.
                if (dec <= 0) break;

                decToDec = 0;
                isSatisfy = false;

                if (planModel.range_flag == "A")
                    isSatisfy = true;
                else if (planModel.range_flag == "B")
                {
                    if (SIString.CheckString(dr.item_brand, strNo))
                    {
                        isSatisfy = true;
                    }
                }
                else if (planModel.range_flag == "C")
                {
                    if (SIString.CheckString(SIString.SubChar(dr.item_clsno, strNo.Length), strNo))
                    {
                        isSatisfy = true;
                    }
                }
                else if (planModel.range_flag == "I")
                {
                    if (SIString.CheckString(dr.item_no, strNo))
                    {
                        isSatisfy = true;
                    }
                }

                if (isSatisfy)
                {
                    // The deduction is spread over rows in list order, each taking up to its own
                    // money. Example: a deduction of 30 over rows of 20 and 25: the first drops to
                    // 0 leaving 10, and the second drops to 15.
                    if (dr.sale_money >= dec)
                    {
                        decToDec = dr.sale_money - dec;
                        dec = 0;
                        SetResultToSaleflowForTot(planModel, dr, decToDec);
                    }
                    else
                    {
                        decToDec = 0;
                        dec = dec - dr.sale_money;
                        SetResultToSaleflowForTot(planModel, dr, decToDec);
                    }
                }
            }

            // Returns true once the scope had an amount, even if no row could take the deduction.
            return true;
        }

        /// <summary>
        /// 公式特殊处理代码- FI-满送优惠券
        /// </summary>
        /// <param name="listSaleFlow">总销售</param>
        /// <param name="allModel">总的数量和金额</param>
        /// <param name="listCls">分类的数量和金额</param>
        /// <param name="listBrand">品牌的数量和金额</param>
        /// <param name="itemModel">货品的数量和金额</param>
        /// <param name="planModel">优惠方案信息</param>
        /// <param name="specialExpression">满送特殊公式：存储满送特殊数据</param>
        /// <returns>判断条件结果是否满足达到促销的条件</returns>
        public static bool ExecResultOfTOTForFI(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel listItem, t_rm_plan_master planModel, LogicalExpression specialExpression)
        {
            string itemno = string.Empty;
            decimal qty = 0;
            decimal money = 0;

            // Plans for which RetailGlobal.Bll.CheckSendBarcode returns false are not offered.
            if (!RetailGlobal.Bll.CheckSendBarcode(planModel.plan_no))
            {
                return false;
            }

            // T1 is the money charged for the chosen item; 0 makes it a free gift.
            if (planModel.DicParm.ContainsKey("T1"))
                money = SIString.TryDec(planModel.DicParm["T1"]);
            else
                money = 0;

            // The cashier picks the item in a modal FrmSend dialog; closing it without a selection
            // cancels the plan.
            FrmSend send = new FrmSend(planModel);
            send.ShowDialog();
            if (send.SelectedRow == null)
                return false;

            // Item number and quantity come from the dialog's selected grid row; a quantity of 0
            // cancels.
            itemno = SIString.TryStr(send.SelectedRow.Cells["item_no"].Value);
            qty = SIString.TryDec(send.SelectedRow.Cells["real_qty"].Value, 1);
            if (qty == 0)
                return false;

            // The item is fetched as a new sale row, using the branch and price settings held in
            // RetailGlobal.
            t_rm_saleflow detail = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, itemno, qty, RetailGlobal.PrtItemName == "4", RetailGlobal.VipPriceType);
            if (detail != null)
            {
                detail.last_item_name = RetailGlobal.Bll.ItemNameFormat(detail.item_no, detail.item_name);

                if (money == 0)
                    detail.sell_way = 'C'; //赠品

                // Quantity and money are set from the dialog and T1. SetResultToSaleflowForTot
                // then derives the unit price as money over quantity before the row is appended to
                // the sale.
                detail.sale_qnty = qty;
                detail.sale_money = money;
                SetResultToSaleflowForTot(planModel, detail, money);
                listSaleFlow.Add(detail);
                return true;
            }

            // Returns true even when no item row could be fetched.
            return true;

        }

        /// <summary>
        /// 公式特殊处理代码-赠购-买指定货品，送指定的货品（FG）
        /// </summary>
        /// <param name="listSaleFlow">总销售</param>
        /// <param name="allModel">总的数量和金额</param>
        /// <param name="listCls">分类的数量和金额</param>
        /// <param name="listBrand">品牌的数量和金额</param>
        /// <param name="itemModel">货品的数量和金额</param>
        /// <param name="planModel">优惠方案信息</param>
        /// <param name="specialExpression">满送特殊公式：存储满送特殊数据</param>
        /// <returns>判断条件结果是否满足达到促销的条件</returns>
        public static bool ExecResultOfTOTForFG(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel listItem, t_rm_plan_master planModel, LogicalExpression specialExpression)
        {
            // Like ExecResultOfTOTForFI, but the chosen item is always a gift (sell_way 'C') at
            // zero money. Its sale_price becomes 0, so price plans and group totals skip it.
            string itemno = string.Empty;
            decimal qty = 0;

            if (!RetailGlobal.Bll.CheckSendBarcode(planModel.plan_no))
            {
                return false;
            }

            FrmSend send = new FrmSend(planModel);
            send.ShowDialog();
            if (send.SelectedRow == null)
                return false;

            itemno = SIString.TryStr(send.SelectedRow.Cells["item_no"].Value);
            qty = SIString.TryDec(send.SelectedRow.Cells["real_qty"].Value, 1);
            if (qty == 0)
                return false;

            t_rm_saleflow detail = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, itemno, qty, RetailGlobal.PrtItemName == "4",RetailGlobal.VipPriceType);
            if (detail != null)
            {
                detail.last_item_name = RetailGlobal.Bll.ItemNameFormat(detail.item_no, detail.item_name);
                detail.sell_way = 'C'; //赠品
                SetResultToSaleflowForTot(planModel, detail, 0);
                listSaleFlow.Add(detail);
                return true;
            }

            return true;
        }

        /// <summary>
        /// 公式特殊处理代码-赠购-买指定货品，高于（低于）指定价格的货品买赠（DA）
        /// </summary>
        /// <param name="listSaleFlow">总销售</param>
        /// <param name="allModel">总的数量和金额</param>
        /// <param name="listCls">分类的数量和金额</param>
        /// <param name="listBrand">品牌的数量和金额</param>
        /// <param name="itemModel">货品的数量和金额</param>
        /// <param name="planModel">优惠方案信息</param>
        /// <param name="specialExpression">满送特殊公式：存储满送特殊数据</param>
        /// <returns>判断条件结果是否满足达到促销的条件</returns>
        public static bool ExecResultOfTOTForDA(List<t_rm_saleflow> listSaleFlow, GroupModel allModel, List<GroupModel> listCls, List<GroupModel> listBrand, GroupModel listItem, t_rm_plan_master planModel, LogicalExpression specialExpression)
        {
            // Rate plan: rows in scope are offered source_price × R1 and take it only when it is
            // lower than their sale price.
            bool isSatisfy = false;
            decimal dec = 0;
            decimal decToDec = 0;

            if (planModel.DicParm.ContainsKey("R1"))
                dec = SIString.TryDec(planModel.DicParm["R1"]);
            else
                dec = 0;

            if (dec == 0) return false;

            foreach (t_rm_saleflow dr in listSaleFlow)
            {
                if (dr.sale_price == 0) continue;

                isSatisfy = false;

                // The scope comes from the plan parameters, not from a current row as in DD. The
                // codes are read with the Dictionary indexer, which throws KeyNotFoundException
                // when BRAND1, CLS1 or ITEM1 is missing for the plan's range.
                if (planModel.range_flag == "A")
                    isSatisfy = true;
                else if (planModel.range_flag == "B")
                {
                    if (SIString.CheckString(dr.item_brand, planModel.DicParm["BRAND1"]))
                    {
                        isSatisfy = true;
                    }
                }
                else if (planModel.range_flag == "C")
                {
                    if (SIString.CheckString(dr.item_clsno, planModel.DicParm["CLS1"]))
                    {
                        isSatisfy = true;
                    }
                }
                else if (planModel.range_flag == "I")
                {
                    if (SIString.CheckString(dr.item_no, planModel.DicParm["ITEM1"]))
                    {
                        isSatisfy = true;
                    }
                }

                if (isSatisfy)
                {
                    decToDec = dr.source_price * dec;
                    if (dr.sale_price > decToDec)
                    {
                        SetResultToSaleflow(planModel, dr, decToDec);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// 对赠送的结果值做运算
        /// </summary>
        /// <param name="planModel">规则模型</param>
        /// <param name="saleflow">销售模型</param>
        /// <param name="specMoney">指定赠送价格</param>
        public static void SetResultToSaleflowForTot(t_rm_plan_master planModel, t_rm_saleflow saleflow, decimal specMoney)
        {
            // Sets the total money directly and derives the unit price from it, so 15 over 3 units
            // gives 5. A zero quantity makes this decimal division throw DivideByZeroException.
            saleflow.sale_money = specMoney;
            saleflow.sale_price = specMoney / saleflow.sale_qnty;
            saleflow.source_money = saleflow.source_price * saleflow.sale_qnty;

            // The recorded plan price is the derived unit price.
            t_rm_plan_master_extend promoteModel = new t_rm_plan_master_extend();
            promoteModel.PlanModel = planModel;
            promoteModel.has_spe_price = saleflow.sale_price;

            // Presence is checked in ListPlan while the record is added to TotPlan; the record
            // becomes CurPlan either way.
            if (PlanExist(saleflow.ListPlan, promoteModel) < 0)
                saleflow.TotPlan.Add(promoteModel);

            saleflow.CurPlan = promoteModel;
        }
        #endregion

        #region 基础查询

        /// <summary>
        /// 得到总的数量和金额
        /// </summary>
        /// <param name="listSaleFlow">销售记录集</param>
        /// <param name="isSource">是否使用原价</param>
        /// <param name="isConSpec">是否包含特卖</param>
        /// <returns>总的数量和金额</returns>
        public static GroupModel GetALLModel(List<t_rm_saleflow> listSaleFlow, bool isSource, bool isConSpec)
        {
            // Totals every row except gifts (sell_way 'C') and zero-priced rows. With isConSpec
            // false it also leaves out rows whose sale price differs from the source price.
            // isSource picks source_money over sale_money, and quantity counts the same rows as
            // the amount.
            GroupModel model = new GroupModel();

            decimal dCount = 0;
            decimal dQty = 0;

            foreach (t_rm_saleflow dr in listSaleFlow)
            {
                if (dr.sell_way == 'C') continue;
                if (dr.sale_price == 0) continue;

                if (!isConSpec && dr.sale_price != dr.source_price) continue;

                if (isSource)
                    dCount = dCount + dr.source_money;
                else
                    dCount = dCount + dr.sale_money;

                dQty = dQty + dr.sale_qnty;
            }

            model.Amt = dCount;
            model.Qty = dQty;

            return model;
        }

        /// <summary>
        /// 获取货品的数量和金额
        /// </summary>
        /// <param name="listSaleFlow">销售记录集</param>
        /// <param name="itemNo">货号</param>
        /// <param name="isSource">是否使用原价</param>
        /// <param name="isConSpec">是否包含特卖</param>
        /// <returns>货品的数量和金额</returns>
        public static GroupModel GetItemModel(List<t_rm_saleflow> listSaleFlow, string itemNo, bool isSource, bool isConSpec)
        {
            // Uses the same filters as GetALLModel, limited to rows whose item_no equals itemNo
            // exactly; GroupNo is set to itemNo even when no row matched.
            GroupModel model = new GroupModel();

            decimal dCount = 0;
            decimal dQty = 0;

            foreach (t_rm_saleflow dr in listSaleFlow)
            {
                if (dr.sell_way == 'C') continue;
                if (dr.sale_price == 0) continue;

                if (!isConSpec && dr.sale_price != dr.source_price) continue;

                if (dr.item_no == itemNo)
                {
                    if (isSource)
                        dCount = dCount + dr.source_money;
                    else
                        dCount = dCount + dr.sale_money;

                    dQty = dQty + dr.sale_qnty;
                }
            }

            model.GroupNo = itemNo;
            model.Amt = dCount;
            model.Qty = dQty;

            return model;
        }

        /// <summary>
        /// 得到分类的数量和金额
        /// </summary>
        /// <param name="listSaleFlow">销售记录集</param>
        /// <param name="isSource">是否使用原价</param>
        /// <param name="isConSpec">是否包含特卖</param>
        /// <returns>分类的数量和金额</returns>
        public static List<GroupModel> GetClsModel(List<t_rm_saleflow> listSaleFlow, bool isSource, bool isConSpec)
        {
            List<GroupModel> listRM = new List<GroupModel>();

            string clsNo = string.Empty;

            foreach (t_rm_saleflow dr in listSaleFlow)
            {
                if (dr.sell_way == 'C') continue;
                if (dr.sale_price == 0) continue;

                if (!isConSpec && dr.sale_price != dr.source_price) continue;

                clsNo = dr.item_clsno;
                // Each row adds to its class code and to every shorter prefix, two characters less
                // each time while at least two remain. So '010203' feeds '010203', '0102' and
                // '01', and a five-character code feeds lengths 5 and 3. Groups are created on
                // first use.
                for (int i = clsNo.Length; i >= 2; i -= 2)
                {
                    clsNo = clsNo.Substring(0, i);
                    GroupModel m = listRM.Find(delegate(GroupModel o) { return o.GroupNo == clsNo; });
                    if (m == null)
                    {
                        m = new GroupModel();
                        m.GroupNo = clsNo;
                        listRM.Add(m);
                    }

                    if (isSource)
                        m.Amt = m.Amt + dr.source_money;
                    else
                        m.Amt = m.Amt + dr.sale_money;

                    m.Qty = m.Qty + dr.sale_qnty;
                }
            }

            return listRM;
        }

        /// <summary>
        /// 得到品牌的数量和金额
        /// </summary>
        /// <param name="listSaleFlow">销售记录集</param>
        /// <param name="isSource">是否使用原价</param>
        /// <param name="isConSpec">是否包含特卖</param>
        /// <returns>分类的数量和金额</returns>
        public static List<GroupModel> GetBrandModel(List<t_rm_saleflow> listSaleFlow, bool isSource, bool isConSpec)
        {
            List<GroupModel> listRM = new List<GroupModel>();

            string brandNo = string.Empty;

            foreach (t_rm_saleflow dr in listSaleFlow)
            {
                if (dr.sell_way == 'C') continue;
                if (dr.sale_price == 0) continue;

                if (!isConSpec && dr.sale_price != dr.source_price) continue;

                // Brand codes are trimmed before grouping, matching the trimmed current-row brand
                // used in GetParamData.
                brandNo = dr.item_brand.Trim();
                GroupModel m = listRM.Find(delegate(GroupModel o) { return o.GroupNo == brandNo; });
                if (m == null)
                {
                    m = new GroupModel();
                    m.GroupNo = brandNo;
                    listRM.Add(m);
                }

                if (isSource)
                    m.Amt = m.Amt + dr.source_money;
                else
                    m.Amt = m.Amt + dr.sale_money;

                m.Qty = m.Qty + dr.sale_qnty;

            }

            return listRM;
        }

        /// <summary>
        /// 得到货号的数量和金额
        /// </summary>
        /// <param name="listSaleFlow">销售记录集</param>
        /// <param name="isSource">是否使用原价</param>
        /// <param name="isConSpec">是否包含特卖</param>
        /// <returns>分类的数量和金额</returns>
        public static List<GroupModel> GetItemModel(List<t_rm_saleflow> listSaleFlow, bool isSource, bool isConSpec)
        {
            List<GroupModel> listItem = new List<GroupModel>();

            foreach (t_rm_saleflow saleflow in listSaleFlow)
            {
                if (saleflow.sell_way == 'C') continue;
                if (saleflow.sale_price == 0) continue;

                if (!isConSpec && saleflow.sale_price != saleflow.source_price) continue;

                // One group per item_no, created in the order items first appear.
                GroupModel m = listItem.Find(delegate(GroupModel item) { return item.GroupNo == saleflow.item_no; });
                if (m == null)
                {
                    m = new GroupModel();
                    m.GroupNo = saleflow.item_no;
                    listItem.Add(m);
                }

                if (isSource)
                    m.Amt = m.Amt + saleflow.source_money;
                else
                    m.Amt = m.Amt + saleflow.sale_money;

                m.Qty = m.Qty + saleflow.sale_qnty;
            }

            return listItem;
        }

        /// <summary>
        /// 把明细数据转化为字符串
        /// </summary>
        /// <param name="listItem">明细数据</param>
        /// <returns>转化为字符串</returns>
        public static List<string> ChangeToString(List<GroupModel> listItem)
        {
            // Returns the GroupNo of each model in list order.
            List<string> listString = new List<string>();
            foreach (GroupModel MODEL in listItem)
            {
                listString.Add(MODEL.GroupNo);
            }
            return listString;
        }
        #endregion

        #region

        /// <summary>
        /// Rounds to two decimals with Math.Round's default midpoint rule, which rounds halves to
        /// the even digit: 2.345 gives 2.34 and 2.355 gives 2.36.
        /// </summary>
        public static decimal GetMathRound(decimal decSource)
        {
            return Math.Round(decSource, 2);
        }
        #endregion

        #region 私有的一些方法
        /// <summary>
        /// 是否存在于记录集中
        /// </summary>
        /// <param name="listMaster">记录集</param>
        /// <param name="promoteModel">创建数据模型</param>
        /// <returns>是否存在于记录集中</returns>
        private static int PlanExist(List<t_rm_plan_master_extend> listMaster, t_rm_plan_master_extend planModel)
        {
            // Matches on plan_no together with row_id and returns the first index; it returns -1
            // when either argument is null or nothing matches.
            if (listMaster == null || planModel == null) return -1;

            for (int i = 0; i < listMaster.Count; i++)
            {
                t_rm_plan_master_extend promoteModel = listMaster[i];
                if (promoteModel.PlanModel.plan_no == planModel.PlanModel.plan_no && promoteModel.PlanModel.row_id == planModel.PlanModel.row_id)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// 是否存在于记录集中
        /// </summary>
        /// <param name="listMaster">记录集</param>
        /// <param name="promoteModel">创建数据模型</param>
        /// <returns>是否存在于记录集中</returns>
        private static int PlanExist(List<t_rm_plan_master> listMaster, t_rm_plan_master planModel)
        {
            // Same match on plan_no and row_id, for a list of plain plan records.
            if (listMaster == null || planModel == null) return -1;

            for (int i = 0; i < listMaster.Count; i++)
            {
                t_rm_plan_master promoteModel = listMaster[i];
                if (promoteModel.plan_no == planModel.plan_no && promoteModel.row_id == planModel.row_id)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// 规则排序
        /// </summary>
        /// <param name="a1">规则1</param>
        /// <param name="a2">规则2</param>
        /// <returns>比较结果值</returns>
        private static int PlanSort(t_rm_plan_master_extend a1, t_rm_plan_master_extend a2)
        {
            // Ascending by has_spe_price; RollBackLast relies on this to try the lowest price
            // first.
            return a1.has_spe_price.CompareTo(a2.has_spe_price); //从低到高
        }

        /// <summary>
        /// 找指定的方案
        /// </summary>
        /// <param name="listPromote">查询列表</param>
        /// <param name="planNo">方案编码</param>
        /// <returns>返回索引值</returns>
        private static int FindPromoteList(List<t_rm_plan_master_extend> listPromote, string planNo)
        {
            int i = -1;
            // Returns the index of the first record whose trimmed plan_no equals planNo. planNo
            // itself is compared untrimmed, and records without a plan model are passed over.
            foreach (t_rm_plan_master_extend dr in listPromote)
            {
                i = i + 1;
                if (dr.PlanModel != null && dr.PlanModel.plan_no.Trim() == planNo)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// 得到条件No
        /// </summary>
        /// <param name="pModel">方案模型</param>
        /// <returns>条件No</returns>
        public static string GetConditionNo(t_rm_plan_master master)
        {
            try
            {
                // Returns the scope code a plan applies to. All-goods plans give an empty string;
                // otherwise it is the BRAND1, CLS1 or ITEM1 parameter when the condition mentions
                // it.
                if (master.range_flag == "A")
                {
                    return string.Empty;
                }
                else if (master.range_flag == "B" && SIString.TryStr(master.rule_condition).ToUpper().Contains("BRAND1"))
                {
                    return master.DicParm["BRAND1"];
                }
                else if (master.range_flag == "C" && SIString.TryStr(master.rule_condition).ToUpper().Contains("CLS1"))
                {
                    return master.DicParm["CLS1"];
                }
                else if (master.range_flag == "I" && SIString.TryStr(master.rule_condition).ToUpper().Contains("ITEM1"))
                {
                    return master.DicParm["ITEM1"];
                }
            }
            catch
            {
                //如果处理发生错误时
            }

            // Fallback for other ranges, for conditions that do not mention the code, and for any
            // exception swallowed by the catch above.
            return "+-*%"; //保证不会满足条件
        }

        /// <summary>
        /// 添加模型
        /// </summary>
        /// <param name="listMaster">记录集</param>
        /// <param name="master">规则模型</param>
        /// <returns>添加是否成功</returns>
        public static bool AddMaster(List<t_rm_plan_master_extend> listMaster, t_rm_plan_master master)
        {
            decimal decResult = 0; 
            string Operator = string.Empty;

            t_rm_plan_master_extend promoteModel = null;

            promoteModel = new t_rm_plan_master_extend();
            // FI plans take their recorded price from T2 and all others from T1; a missing key
            // gives 0.
            if (master.rule_no.ToUpper() == "FI")
            {
                if (master.DicParm.ContainsKey("T2"))
                    decResult = SIString.TryDec(master.DicParm["T2"]);
                else
                    decResult = 0;
            }
            else
            {
                if (master.DicParm.ContainsKey("T1"))
                    decResult = SIString.TryDec(master.DicParm["T1"]);
                else
                    decResult = 0;
            }

            promoteModel.PlanModel = master;
            promoteModel.has_spe_price = decResult;
            // our_no stores the plan's scope code as returned by GetConditionNo.
            promoteModel.our_no = GetConditionNo(master);
            // The record is appended without a duplicate check, and the method always returns
            // true.
            listMaster.Add(promoteModel);

            return true;
        }
        #endregion
    }
}
