/*
 * Gift entity for a promocode. Id, multiplier and background image come from the wrapped
 * Promocode, and the name is the first name given to the constructor. State is pinned to None,
 * there is no sender or avatar, and IsAppliedByUser is always false. Status starts null, is set by
 * callers, and plays no part in equality, ordering or the hash.
 */
using System;
using Slots.Common.API.Model.Promocodes;
using Monosyne;

namespace Slots.Common.Entities.Gifts
{
    public sealed class PromocodeEntity : IGiftEntity
    {
        private readonly Promocode _promocode;

        #region IGiftEntity

        public long Id
        {
            get { return _promocode.promocodeId; }
        }

        public string SenderId
        {
            // Promocode entity does not have sender
            get { return null; }
        }

        public string Name { get; private set; }
        public GiftState State
        {
            get { return GiftState.None; }
            set
            {
                // Promocode does not have any state
            }
        }

        public double Value
        {
            get { return _promocode.multiplier; }
        }

        public bool IsAppliedByUser
        {
            get { return false; }
        }

        public string GetAvatarUri(Size size)
        {
            return null;
        }

        #endregion

        public string BackgroundUri { get { return _promocode.imageUrl; } }

        /// <summary>
        /// Null means no status has been assigned yet.
        /// </summary>
        public PromocodeStatus? Status { get; set; }

        public PromocodeEntity(Promocode promocode, string userFirstName)
        {
            if (promocode == null) throw new ArgumentNullException("promocode");

            _promocode = promocode;
            // userFirstName is stored as passed and may be null, which GetHashCode tolerates.
            Name = userFirstName;
            Status = null;
        }

        public bool Equals(IGiftEntity other)
        {
            if (other == null)
                return false;

            if (((object)this) == other)
                return true;

            var otherEntity = other as PromocodeEntity;
            return otherEntity != null && Equals(otherEntity);
        }

        public bool Equals(PromocodeEntity other)
        {
            if (other == null)
                return false;
            
            if (((object)this) == other)
                return true;

            // Id, Name and Value decide equality; Status and the image URL are ignored.
            return Id == other.Id
                && Name == other.Name
                && Value == other.Value;
        }

        public int CompareTo(IGiftEntity other)
        {
            if (other is PromocodeEntity)
            {
                // Another promocode, sort by ID
                return CompareTo((PromocodeEntity) other);
            }

            // Promocode has lower priority than Coupon
            return -1;
        }

        public int CompareTo(PromocodeEntity other)
        {
            // Ascending by promocode id.
            return Id.CompareTo(other.Id);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // The long Id is cut to its low 32 bits, so 4294967297 hashes like 1. State is
                // always None and only XORs in a constant.
                int hash = (int)Id;
                hash ^= (int)State;
                if (Name != null)
                    hash ^= Name.GetHashCode();
                hash ^= Value.GetHashCode();
                return hash;
            }
        }
    }
}
