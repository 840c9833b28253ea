/*
 * Hands out and takes back address ranges in four separate static areas, numbered 0, 1, 3 and 4.
 * Each area is a list of inclusive start–end nodes kept sorted by start and not overlapping,
 * because this class inserts only at the index IsAddressUsed finds for a free range, or at 0 into
 * an empty list. GetSpecialArea reserves a requested range, GetInitArea reserves one address found
 * by a downward scan, and ReturnArea frees a node by its start address. The state is shared by
 * every caller in the process until Initialization replaces the lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MG_S2MOD
{
    public static class Image_Area
    {
        private static List<AreaNode> _Area0 = new List<AreaNode>();
        private static List<AreaNode> _Area1 = new List<AreaNode>();
        private static List<AreaNode> _Area3 = new List<AreaNode>();
        private static List<AreaNode> _Area4 = new List<AreaNode>();
        /// <summary>
        /// Area 2 and any other number throw ArgumentOutOfRangeException.
        /// </summary>
        private static List<AreaNode> GetArea(int num)
        {
            switch (num)
            {
                case 0: return _Area0;
                case 1: return _Area1;
                case 3: return _Area3;
                case 4: return _Area4;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
        /// <summary>
        /// 初始化IMageArea
        /// </summary>
        public static void Initialization()
        {
            // New list objects are created, so lists obtained earlier through GetAreaList no
            // longer reflect this class's state.
            _Area0 = new List<AreaNode>();
            _Area1 = new List<AreaNode>();
            _Area3 = new List<AreaNode>();
            _Area4 = new List<AreaNode>();
        }
        /// <summary>
        /// 查询起始地址是否已被占用
        /// </summary>
        /// <param name="Start_Addr">所要查询的起始地址</param>
        /// <param name="length">所要查询的长度</param>
        /// <returns>可插入的位置，—1 为已被占用</returns>
        private static int IsAddressUsed(List<AreaNode> listArea, int Start_Addr, int length)
        {
            // The end address must stay within 0xFFFF; a length of zero gives an end one below the
            // start.
            if (Start_Addr<0||length<0||Start_Addr+length>0xFFFF)
            {
                throw new ArgumentOutOfRangeException();
            }
            if (listArea.Count==0)
            {
                return 0;
            }
            int locat = -1;
            AreaNode target;
            target.start = Start_Addr;
            target.end = Start_Addr + length - 1;
            // Finds the first node starting after the target's end; the target fits only if the
            // node before it ends before the target starts. Example with nodes [0–9] and [20–29]:
            // start 12 length 5 (end 16) returns 1, while start 8 length 3 (end 10) returns -1
            // because it overlaps [0–9].
            int i = 0;
            for ( i = 0; i < listArea.Count; i++)
            {
                if (listArea[i].start> target.end)  //寻找后面第一个起始地址大于目标结束地址的
                {
                    if (i == 0)
                    {
                        locat = 0; break;
                    }
                    else if (target.start > listArea[i - 1].end) //且目标起始地址大于前一个节点的结束地址
                    {
                        locat = i; break;
                    }
                    else
                    {
                        locat = -1;break;
                    }
                }
            }
            // No node starts after the target, so only the last node can overlap it.
            if (i == listArea.Count)   
            {
                if (listArea[i - 1].end < target.start)  //如果目标起始地址大于最后一个节点的结束地址则可用
                {
                    locat = i;
                }
                else
                {
                    locat = -1;
                }
            }
            return locat;
        }
        /// <summary>
        /// 从末尾的起始地址开始查起
        /// </summary>
        /// <param name="AreaNum">所要检测的地址区号</param>
        /// <returns></returns>
        public static int GetInitArea(int AreaNum)
        {
            try
            {
                var listArea = GetArea(AreaNum);
                if (listArea.Count != 0)
                {
                    int insertIndex = -1, loca;//-1：上一个地址不空闲，i+1 不可分配
                    // Scans from 8191 down while insertIndex holds the result for address i+1; the
                    // first used address found directly below a free one fixes the answer as i+1.
                    // Example: with nodes [0–4] and [8191–8191], addresses 8190 down to 5 are free
                    // and 4 is used, so 5 is reserved. If every address 0–8191 is taken, the loop
                    // ends and -1 is returned.
                    for (int i = 8191; i >= -1; i--)
                    {
                        loca = i < 0 ? -1 : IsAddressUsed(listArea, i, 1);//地址0以下视为已占用
                        if (loca == -1 && insertIndex != -1)
                        {
                            i++;
                            AreaNode target;
                            target.start = i;
                            target.end = i;
                            // insertIndex was computed for address i+1 and the list has not
                            // changed since, so the new node lands in sorted order.
                            listArea.Insert(insertIndex, target);
                            return i;
                        }
                        else
                        {
                            insertIndex = loca;
                        }
                    }
                }
                else
                {
                    // An empty area always gets address 0.
                    AreaNode target;
                    target.start = 0;
                    target.end = 0;
                    listArea.Insert(0, target);
                    return 0;
                }
            }
            catch (Exception EX)
            {
                throw EX;
            }
            return -1;
        }
        /// <summary>
        /// 按所要求的地址、大小分配起始地址
        /// </summary>
        /// <param name="Start_Addr">所要求的起始地址</param>
        /// <param name="length">要求分配的大小</param>
        public static bool GetSpecialArea(int AreaNum, int Start_Addr, int length)
        {
            AreaNode target;
            target.start = Start_Addr;
            target.end = Start_Addr + length - 1;
            var listArea = GetArea(AreaNum);
            // Returns false without changing the list when any part of the range overlaps an
            // existing node; out-of-range arguments throw instead.
            int loca = IsAddressUsed(listArea, Start_Addr, length);
            if (loca == -1)
            {
                return false;
            }
            else
            {
                listArea.Insert(loca, target);
                return true;
            }
        }
        /// <summary>
        /// 释放起始地址为“ Start_Addr ”
        /// </summary>
        /// <param name="Start_Addr">需要释放的起始地址</param>
        /// <returns></returns>
        public static void ReturnArea(int AreaNum, int Start_Addr)
        {
            var listArea = GetArea(AreaNum);
            // Only a node whose start equals Start_Addr is removed, whole; an address inside a
            // node, or one not present, leaves the list unchanged.
            for (int i = 0; i < listArea.Count; i++)
            {
                if (listArea[i].start == Start_Addr)
                {
                    listArea.RemoveAt(i);
                    break;
                }
            }
        }
        public static List<AreaNode> GetAreaList(int AreaNum)
        {
            // Returns the live list, not a copy; inserting into it directly can break the sorted
            // order the other methods rely on.
            return GetArea(AreaNum);
        }
    }
}
