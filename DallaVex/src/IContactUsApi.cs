/*
 * Declares a Refit client with two GETs on the master data API, one for the contact list and one
 * for the important links, each sending authorization as a header.
 */
using Fusillade;
using Refit;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DallaVex
{
    [Headers("Accept: application/json")]
    public interface IContactUsApi
    {
        [Get("/_masterdatasvc-masterdata/V1.0/api/ContactUs/List")]
        Task<ContactUsResponse> GetContactUsList([Header("Authorization")] string authorization);

        [Get("/_masterdatasvc-masterdata/V1.0/api/Links/GetLinks")]
        Task<DallaVex.Models.LinksResponse> GetImportantLinks([Header("Authorization")] string authorization);
    }
}
