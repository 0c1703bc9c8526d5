/*
 * Stores custom attachments for a product through the product data layer. Also supplies an
 * equality comparer that treats two product specs as the same whenever their SpecValueId matches,
 * for LINQ set operations or hash-keyed collections.
 */
using System.Collections.Generic;
using BraveRel.Model;
using BraveRel.BLL;
using BraveRel.DAL;
using BraveRel.Comm;
namespace BraveRel.BLL
{
	public partial class ProductDataBll : ProductData
	{
        public bool AddCustomProductAttachment(string affiliationId, List<Model.AttachmentData> attList)
        {
            return productDal.AddCustomProductAttachment(affiliationId, attList);
        }

		public class SpecValueIdComparer : IEqualityComparer<Model.ProductSpecData>
		{
			#region IEqualityComparer<Model.ProductSpecData> 成员

			public bool Equals(Model.ProductSpecData x, Model.ProductSpecData y)
			{
				if (x == null)
					return y == null;
				return x.SpecValueId == y.SpecValueId;
			}

			public int GetHashCode(Model.ProductSpecData obj)
			{
				// A null spec hashes to 0, which agrees with Equals, where a null x matches only a
				// null y.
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
