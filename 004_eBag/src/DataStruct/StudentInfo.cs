/*
 * Student record whose equality and hash use only name and userId; nickName and imaUri never
 * affect either.
 */
namespace eBag.DataStruct
{
    using System;

    public class StudentInfo : IEquatable<StudentInfo>
    {
        /// <summary>
        /// Two nulls or the same reference are equal and exactly one null is unequal; otherwise
        /// name and userId must both match by ordinal string equality.
        /// </summary>
        public static bool operator ==(StudentInfo student1, StudentInfo student2)
        {
            if (ReferenceEquals(student1, student2))
            {
                return true;
            }
            if (ReferenceEquals(student1, null) || ReferenceEquals(student2, null))
            {
                return false;
            }
            bool flag = false;
            if ((student1.name == student2.name) && (student1.userId == student2.userId))
            {
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Mirrors == case by case, so the result is always its exact negation.
        /// </summary>
        public static bool operator !=(StudentInfo student1, StudentInfo student2)
        {
            if (ReferenceEquals(student1, student2))
            {
                return false;
            }
            if (ReferenceEquals(student1, null) || ReferenceEquals(student2, null))
            {
                return true;
            }
            bool flag = false;
            if ((student1.name != student2.name) || (student1.userId != student2.userId))
            {
                flag = true;
            }
            return flag;
        }

        public bool Equals(StudentInfo other)
        {
            return this == other;
        }

        /// <summary>
        /// A null or non-StudentInfo argument fails the is test and gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is StudentInfo))
            {
                return false;
            }
            return (this == (StudentInfo)obj);
        }

        /// <summary>
        /// Hashes the same pair that == compares, so equal students hash alike and behave correctly
        /// as dictionary keys or set members.
        /// </summary>
        public override int GetHashCode()
        {
            return new ValueTuple<string, string>(this.name, this.userId).GetHashCode();
        }

        public string userId { get; set; }

        public string name { get; set; }

        public string nickName { get; set; }

        public string imaUri { get; set; }
    }
}
