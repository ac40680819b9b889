/*
 * Holds one employee's details as plain strings, with each private field backing one property
 * whose getter returns it and whose setter stores the given value unchanged. There is no
 * validation, trimming, conversion or default, so an unset property reads as null and an empty
 * string stays empty. Dates, age, phone numbers and identifiers are all text, so parsing and
 * format checks fall to whatever code fills or reads the object. The properties share no state, so
 * they can be set in any order.
 */
namespace WorkFlowDAL.EmployeeClass
{
    /// <summary>
    /// 员工信息实体
    /// </summary>
    public class EmployeeEntity
    {
        /// <summary>
        /// Kept as a string, so any ordering or comparison on it is textual: "10" sorts before "9"
        /// unless callers convert it to a number first.
        /// </summary>
        private string id;
        /// <summary>
        /// Id
        /// </summary>
        public string Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        /// <summary>
        /// Number and GH are separate values; setting one leaves the other untouched, and nothing
        /// here keeps them unique or related.
        /// </summary>
        private string number;
        /// <summary>
        /// 编号
        /// </summary>
        public string Number
        {
            get
            {
                return number;
            }
            set
            {
                number = value;
            }
        }

        private string xM;
        /// <summary>
        /// 姓名
        /// </summary>
        public string XM
        {
            get
            {
                return xM;
            }
            set
            {
                xM = value;
            }
        }

        private string gH;
        /// <summary>
        /// 工号
        /// </summary>
        public string GH
        {
            get
            {
                return gH;
            }
            set
            {
                gH = value;
            }
        }

        /// <summary>
        /// BMName is not looked up from BM: changing the department Id through BM leaves this name
        /// as it was, so code that moves an employee must set both or the two will disagree.
        /// </summary>
        private string bMName;
        /// <summary>
        /// 部门名称
        /// </summary>
        public string BMName
        {
            get
            {
                return bMName;
            }
            set
            {
                bMName = value;
            }
        }

        private string bM;
        /// <summary>
        /// 部门Id
        /// </summary>
        public string BM
        {
            get
            {
                return bM;
            }
            set
            {
                bM = value;
            }
        }

        private string zWName;
        /// <summary>
        /// 职务名称
        /// </summary>
        public string ZWName
        {
            get
            {
                return zWName;
            }
            set
            {
                zWName = value;
            }
        }

        /// <summary>
        /// Same pairing as BM and BMName: ZW and ZWName are stored independently and must be kept
        /// in step by the caller.
        /// </summary>
        private string zW;
        /// <summary>
        /// 职务Id
        /// </summary>
        public string ZW
        {
            get
            {
                return zW;
            }
            set
            {
                zW = value;
            }
        }

        /// <summary>
        /// Stored exactly as given with no length or checksum check, and no other property here is
        /// derived from it, including CSRQ and XB.
        /// </summary>
        private string sFZH;
        /// <summary>
        /// 身份证号
        /// </summary>
        public string SFZH
        {
            get
            {
                return sFZH;
            }
            set
            {
                sFZH = value;
            }
        }

        private string cSRQ;
        /// <summary>
        /// 出生日期
        /// </summary>
        public string CSRQ
        {
            get
            {
                return cSRQ;
            }
            set
            {
                cSRQ = value;
            }
        }

        /// <summary>
        /// NL is a stored value, not computed from CSRQ, so it does not change as time passes and
        /// can differ from the age the birth date gives unless the code that saves the record
        /// recomputes it.
        /// </summary>
        private string nL;
        /// <summary>
        /// 年龄
        /// </summary>
        public string NL
        {
            get
            {
                return nL;
            }
            set
            {
                nL = value;
            }
        }

        private string xB;
        /// <summary>
        /// 性别
        /// </summary>
        public string XB
        {
            get
            {
                return xB;
            }
            set
            {
                xB = value;
            }
        }

        private string jG;
        /// <summary>
        /// 籍贯
        /// </summary>
        public string JG
        {
            get
            {
                return jG;
            }
            set
            {
                jG = value;
            }
        }

        private string mZ;
        /// <summary>
        /// 民族
        /// </summary>
        public string MZ
        {
            get
            {
                return mZ;
            }
            set
            {
                mZ = value;
            }
        }

        /// <summary>
        /// Phone numbers are text, so leading zeros and separators such as dashes or a plus sign
        /// are kept as written.
        /// </summary>
        private string lXDH;
        /// <summary>
        /// 联系电话
        /// </summary>
        public string LXDH
        {
            get
            {
                return lXDH;
            }
            set
            {
                lXDH = value;
            }
        }

        private string xL;
        /// <summary>
        /// 学历
        /// </summary>
        public string XL
        {
            get
            {
                return xL;
            }
            set
            {
                xL = value;
            }
        }

        private string bYYX;
        /// <summary>
        /// 毕业院校
        /// </summary>
        public string BYYX
        {
            get
            {
                return bYYX;
            }
            set
            {
                bYYX = value;
            }
        }

        private string jJLXD;
        /// <summary>
        /// 紧急联系人
        /// </summary>
        public string JJLXD
        {
            get
            {
                return jJLXD;
            }
            set
            {
                jJLXD = value;
            }
        }

        /// <summary>
        /// Independent of LXDH; the two may hold the same number.
        /// </summary>
        private string jJLXDH;
        /// <summary>
        /// 紧急联系电话
        /// </summary>
        public string JJLXDH
        {
            get
            {
                return jJLXDH;
            }
            set
            {
                jJLXDH = value;
            }
        }

        private string bZ;
        /// <summary>
        /// 备注
        /// </summary>
        public string BZ
        {
            get
            {
                return bZ;
            }
            set
            {
                bZ = value;
            }
        }

        /// <summary>
        /// Holds only a path string, not the image data; nothing here checks that the file exists
        /// or converts between relative and absolute paths.
        /// </summary>
        private string zP;
        /// <summary>
        /// 照片的路径
        /// </summary>
        public string ZP
        {
            get
            {
                return zP;
            }
            set
            {
                zP = value;
            }
        }


        /// <summary>
        /// Like ZP, a plain string with no check on what it refers to.
        /// </summary>
        private string fJ;
        /// <summary>
        /// 附件
        /// </summary>
        public string FJ
        {
            get
            {
                return fJ;
            }
            set
            {
                fJ = value;
            }
        }


        /// <summary>
        /// SYQHTBH and SYQHTQD are independent; a contract number can be set while the signing
        /// field stays null, and the reverse.
        /// </summary>
        private string sYQHTBH;
        /// <summary>
        /// 试用期合同编号
        /// </summary>
        public string SYQHTBH
        {
            get
            {
                return sYQHTBH;
            }
            set
            {
                sYQHTBH = value;
            }
        }

        private string sYQHTQD;
        /// <summary>
        /// 试用期合同签订
        /// </summary>
        public string SYQHTQD
        {
            get
            {
                return sYQHTQD;
            }
            set
            {
                sYQHTQD = value;
            }
        }


        /// <summary>
        /// Start and end dates of the probation period are separate strings, and nothing checks
        /// that the start comes first. Comparing them as text matches date order only when both use
        /// the same zero-padded layout; a month written with one digit beside one with two sorts
        /// out of order.
        /// </summary>
        private string sYQQSRQ;
        /// <summary>
        /// 试用期起始日期
        /// </summary>
        public string SYQQSRQ
        {
            get
            {
                return sYQQSRQ;
            }
            set
            {
                sYQQSRQ = value;
            }
        }


        private string sYQJSRQ;
        /// <summary>
        /// 试用期结束日期
        /// </summary>
        public string SYQJSRQ
        {
            get
            {
                return sYQJSRQ;
            }
            set
            {
                sYQJSRQ = value;
            }
        }


        /// <summary>
        /// The labor contract fields mirror the probation ones but share no storage with them;
        /// filling one group leaves the other unchanged.
        /// </summary>
        private string lDHTBH;
        /// <summary>
        /// 劳动合同编号
        /// </summary>
        public string LDHTBH
        {
            get
            {
                return lDHTBH;
            }
            set
            {
                lDHTBH = value;
            }
        }



        private string lDHTQD;
        /// <summary>
        /// 劳动合同签订
        /// </summary>
        public string LDHTQD
        {
            get
            {
                return lDHTQD;
            }
            set
            {
                lDHTQD = value;
            }
        }


        private string lDRZRQ;
        /// <summary>
        /// 劳动合同日期
        /// </summary>
        public string LDRZRQ
        {
            get
            {
                return lDRZRQ;
            }
            set
            {
                lDRZRQ = value;
            }
        }


        private string lDHTYXQ;
        /// <summary>
        /// 劳动合同有效期
        /// </summary>
        public string LDHTYXQ
        {
            get
            {
                return lDHTYXQ;
            }
            set
            {
                lDHTYXQ = value;
            }
        }


        private string lDSFZZ;
        /// <summary>
        /// 劳动合同身份证
        /// </summary>
        public string LDSFZZ
        {
            get
            {
                return lDSFZZ;
            }
            set
            {
                lDSFZZ = value;
            }
        }


        /// <summary>
        /// Null or empty here, as with any property, only means no value was stored; the object
        /// itself carries no flag telling whether the employee has left.
        /// </summary>
        private string lDLZRQ;
        /// <summary>
        /// 劳动合同离职日期
        /// </summary>
        public string LDLZRQ
        {
            get
            {
                return lDLZRQ;
            }
            set
            {
                lDLZRQ = value;
            }
        }


        /// <summary>
        /// SBQJRQ and SBBZ are plain strings like the rest; the note field has no length limit at
        /// this level.
        /// </summary>
        private string sBQJRQ;
        /// <summary>
        /// 社保起缴日期
        /// </summary>
        public string SBQJRQ
        {
            get
            {
                return sBQJRQ;
            }
            set
            {
                sBQJRQ = value;
            }
        }


        private string sBBZ;
        /// <summary>
        /// 社保备注
        /// </summary>
        public string SBBZ
        {
            get
            {
                return sBBZ;
            }
            set
            {
                sBBZ = value;
            }
        }


    }
}
