using System.Collections.Generic;
using BraveRel.Model;
using BraveRel.BLL;
using BraveRel.DAL;
using BraveRel.Comm;
namespace BraveRel.BLL
{
	public partial class ProductDataBll : ProductData
	{
        public bool AddCustomProductAttachment(string affiliationId, List<AttachmentData> attList)
        {
            return productDal.AddCustomProductAttachment(affiliationId, attList);
        }

		/// <summary>
		/// Rows count as equal when their SpecValueId matches, so Distinct or set operations treat
		/// rows with the same spec value as duplicates.
		/// </summary>
		public class SpecValueIdComparer : IEqualityComparer<ProductSpecData>
		{
			#region IEqualityComparer<ProductSpecData> 成员

			public bool Equals(ProductSpecData x, ProductSpecData y)
			{
				if (x == null)
					return y == null;
				return x.SpecValueId == y.SpecValueId;
			}

			/// <summary>
			/// Hashes only SpecValueId to stay in step with Equals; a null row hashes to zero.
			/// </summary>
			public int GetHashCode(ProductSpecData obj)
			{
				if (obj == null)
				{
					return 0;
				}
				return obj.SpecValueId.GetHashCode();
			}

			#endregion
		}

	}
}
