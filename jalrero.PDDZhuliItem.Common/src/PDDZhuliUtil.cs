/*
 * Wraps shop-scoped web request objects with credential lookup and retry rules, and adds a few
 * string helpers for product names. Each shop-based method loads the shop by id and returns null
 * if it is missing. It then fills the request from the shop's Name, its Authcode decrypted with
 * RijndaelCrypt, Remark as the cookie and UserId as mall_id, sends it, and applies its own retry
 * rule. Public overloads start a counter at 0, and private recursion passes it on. Many methods
 * also poll every 1.1 s while the reply contains 频繁, and every wait is a Thread.Sleep that blocks
 * the caller.
 */
using Renrafen.CommonUtil;
using TELBEVEL;
using Renrafen;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using Tool = Renrafen.ToolBox.Tool;

namespace jalrero.PDDZhuliItem.Common
{
    /// <summary>
    /// Holds no state of its own. Every method, and every recursive retry inside it, reads the shop
    /// record again through Tool.ToolServer.ShopData, so a cookie or credential changed between
    /// attempts is used on the next attempt.
    /// </summary>
    public static class PDDZhuliUtil
    {
        public static GetSortResponse GetSort(int shopId, string parentId, string level)
        {
            // Convenience overload: not the first sort, and no re-login attempt made yet.
            var result = GetSort(shopId, parentId, level, false);
            return result;
        }
        public static GetSortResponse GetSort(int shopId, string parentId, string level, bool isFirst)
        {
            // Starts the login-retry counter at 0, so at most one re-login retry can follow.
            return GetSort(shopId, parentId, level, isFirst, 0);
        }

        public static GetSortResponse GetSort(int shopId, string parentId, string level, bool isFirst, int loginNum)
        {
            // An unknown shopId gives null, so callers must handle null before reading SortList or
            // error_msg.
            var shop = Tool.ToolServer.ShopData.GetShopById(shopId);
            if (shop == null)
            {
                return null;
            }
            GetSortRequest request = new GetSortRequest
            {
                level = level,
                isFirstSort = isFirst,
                username = shop.Name,
                password = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(shop.Authcode),
                parentId = parentId,
                cookie = shop.Remark,
                mall_id = Renrafen.CommonUtil.DataConvert.ToString(shop.UserId)
            };
            // The request carries both the decrypted password and the stored cookie, so it can
            // work with either.
            var result = request.GetSort();
            if (result != null)
            {
                // An empty or missing SortList with no error_msg is taken as a sign of an expired
                // session rather than a category with no children.
                if ((result.SortList == null || result.SortList.Count == 0) && string.IsNullOrEmpty(result.error_msg))
                {
                    // The root parent "0" is only retried on the first sort. For example, parentId
                    // "12" with an empty list retries, parentId "0" with isFirst true retries, and
                    // parentId "0" with isFirst false returns the empty result as it is.
                    if ((parentId != "0") || ((parentId == "0") && isFirst))
                    {
                        // loginNum caps this path at one repeat. The inner call runs with loginNum
                        // 1 and returns whatever it gets, even if that is empty again.
                        if (loginNum < 1)
                        {
                            // Writes the re-login notice to the shop record through EditShop
                            // before repeating the request with the same arguments.
                            Tool.ToolServer.ShopData.EditShop(shopId, "登录已过期,请重新输入验证码,否则将无法正常使用软件");
                            result = GetSort(shopId, parentId, level, isFirst, loginNum + 1);
                        }
                    }
                }
            }
            return result;
        }
        public static AddItemResponse AddItem(int shopId)
        {
            // Begins with zero retries. The recursive overload allows three more calls, so there
            // are at most four in total.
            return AddItem(shopId, 0);
        }
        public static AddItemResponse AddItem(int shopId, int retryCount)
        {

            var shop = Tool.ToolServer.ShopData.GetShopById(shopId);
            if (shop == null)
            {
                return null;
            }
            AddItemRequest request = new AddItemRequest
            {
                username = shop.Name,
                password = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(shop.Authcode),
                cookie = shop.Remark,
                mall_id = Renrafen.CommonUtil.DataConvert.ToString(shop.UserId)
            };
            // With no error_msg, a result is judged by GoodInfo.goods_commit_id. A missing id with
            // no error counts as a failed attempt.
            var result = request.AddItem();
            // && binds tighter than ||, so this reads as: null OR (no error AND GoodInfo present
            // AND empty commit id). A reply with no error and a null GoodInfo, or one with any
            // error_msg, is returned without retry.
            if ((result == null) || string.IsNullOrEmpty(result.error_msg) && result.GoodInfo != null && string.IsNullOrEmpty(result.GoodInfo.goods_commit_id))
            {
                if (retryCount < 3)
                {
                    // Waits 2 s before each retry. Four failing calls block for about 6 s in all,
                    // plus request time.
                    Thread.Sleep(2000);
                    retryCount++;
                    result = AddItem(shopId, retryCount);
                }
            }
            return result;
        }
        public static LoginResponse login(int shopid)
        {
            // Sends only the user name and decrypted password, with no cookie or mall_id, and
            // makes a single attempt with no retry.
            var shop = Tool.ToolServer.ShopData.GetShopById(shopid);
            if (shop == null)
            {
                return null;
            }
            LoginRequest request = new LoginRequest
            {
                UserName = shop.Name,
                Password = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(shop.Authcode),
            };
            var result = request.Login();
            return result;
        }

        public static GetCreateBySnResponse GetCreateBySn(int shopId, string goodid)
        {
            var shop = Tool.ToolServer.ShopData.GetShopById(shopId);
            if (shop == null)
            {
                return null;
            }
            // Sends only the good id and the stored cookie, not the user name or password.
            GetCreateBySnRequest request = new GetCreateBySnRequest
            {
                goodid = goodid,
                cookie = shop.Remark
            };
            var result = request.GetCreateBySn();
            // Unlike most methods here, this one looks for 频繁 in error_msg, not in Body. The
            // polling starts only when that text is present.
            if (result != null && (!string.IsNullOrEmpty(result.error_msg) && result.error_msg.IndexOf("频繁") >= 0))
            {
                // Polls up to 40 times, 1.1 s apart (about 44 s), and stops at the first reply
                // with an empty error_msg. If all 40 fail, the last reply, which may be null, is
                // returned.
                for (var i = 0; i < 40; i++)
                {
                    System.Threading.Thread.Sleep(1100);
                    result = request.GetCreateBySn();
                    if (result != null && string.IsNullOrEmpty(result.error_msg))
                    {
                        break;
                    }
                }
            }
            return result;
        }
        public static UploadItemResponse uploadItem(int shopId, UploadItemEntity itemEntity)
        {
            // Starts the whole-call retry counter at 0.
            return uploadItem(shopId, itemEntity, 0);
        }
        public static UploadItemResponse uploadItem(int shopId, UploadItemEntity itemEntity, int retryCount)
        {
            var shop = Tool.ToolServer.ShopData.GetShopById(shopId);
            if (shop == null)
            {
                return null;
            }
            UploadItemRequest request = new UploadItemRequest
            {
                username = shop.Name,
                password = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(shop.Authcode),
                Item = itemEntity,
                cookie = shop.Remark,
                mall_id = Renrafen.CommonUtil.DataConvert.ToString(shop.UserId)
            };
            // Each pass builds a new request and re-reads the shop, so a refreshed cookie is used
            // on whole-call retries.
            var result = request.UploadItem();
            // The polling starts only when the Body contains 频繁, and it ends early on the first
            // reply with an empty error_msg.
            if (result != null && (!string.IsNullOrEmpty(result.Body) && result.Body.IndexOf("频繁") >= 0))
            {
                for (var i = 0; i < 40; i++)
                {
                    System.Threading.Thread.Sleep(1100);
                    result = request.UploadItem();
                    if (result != null && string.IsNullOrEmpty(result.error_msg))
                    {
                        break;
                    }
                }
            }
            // After polling, a null reply or any error_msg sends the whole method around again,
            // with a new shop lookup and its own polling.
            if ((result == null) || (!string.IsNullOrEmpty(result.error_msg)))
            {
                // The check is > 3, so counts 0 to 3 recurse and count 4 gives up. That allows up
                // to five full attempts, each up to 40 polls, with 1 s between attempts.
                if (retryCount > 3)
                {
                    // When the reply is null, concatenation adds nothing, so only the fixed prefix
                    // is logged.
                    Renrafen.CommonUtil.Log.WriteLog("(UploadItemResponse)失败" + result);
                    return result;
                }
                else
                {
                    System.Threading.Thread.Sleep(1000);
                    return uploadItem(shopId, itemEntity, retryCount + 1);
                }
            }
            return result;
        }
        /// <summary>
        /// Makes up to three upload calls. Success means a non-empty url.
        /// </summary>
        public static UploadPicResponse uploadPic(int shopId, string path)
        {
            var shop = Tool.ToolServer.ShopData.GetShopById(shopId);
            if (shop == null)
            {
                return null;
            }
            UploadPicRequest request = new UploadPicRequest
            {
                username = shop.Name,
                password = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(shop.Authcode),
                picPath = path,
                cookie = shop.Remark,
                mall_id = Renrafen.CommonUtil.DataConvert.ToString(shop.UserId)
            };
            var result = request.UploadPic();
            // The first retry waits 1 s and the second waits 2 s. If all three fail, the last
            // reply is returned, which may be null or have an empty url.
            if (result == null || string.IsNullOrEmpty(result.url))
            {
                System.Threading.Thread.Sleep(1000);
                result = request.UploadPic();
                if (result == null || string.IsNullOrEmpty(result.url))
                {
                    System.Threading.Thread.Sleep(2000);
                    result = request.UploadPic();
                }
            }
            return result;
        }

        public static NewUploadPicResponse newUploadPic(int shopId, string path)
        {
            // Starts the pass counter at 0. Passes 0, 1 and 2 are allowed, and pass 3 returns a
            // fixed error response.
            var result = newUploadPic(shopId, path, 0);
            return result;
        }
        public static NewUploadPicResponse newUploadPic(int shopId, string path, int retryCount)
        {
            try
            {
                // This cap ends every recursive path below: sign failures, empty upload results
                // and the null-sign case at retryCount 2.
                if (retryCount > 2)
                {
                    return new NewUploadPicResponse
                    {
                        Body = "上传错误，重试错误！",
                        error_msg = "上传错误，重试错误！"
                    };
                }
                var shop = Tool.ToolServer.ShopData.GetShopById(shopId);
                if (shop == null)
                {
                    return null;
                }
                GetUploadSignRequest signrequest = new GetUploadSignRequest
                {
                    username = shop.Name,
                    password = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(shop.Authcode),
                    cookie = shop.Remark,
                    mall_id = Renrafen.CommonUtil.DataConvert.ToString(shop.UserId)
                };
                // Step one gets an upload signature and URL. Step two uses them to post the image,
                // so the second request cannot be built without uploadSignResult.data.
                GetUploadSignResponse signResult = null;
                // Tries for the signature up to three times in a row, with no pause, and keeps the
                // last reply.
                for (int i = 0; i < 3; i++)
                {
                    signResult = signrequest.GetUploadSign();
                    if (signResult != null && signResult.uploadSignResult != null)
                    {
                        break;
                    }
                }
                if (signResult == null || signResult.uploadSignResult == null)
                {
                    // Before the last pass, a sign failure starts a new full pass.
                    if (retryCount < 2)
                    {
                        return newUploadPic(shopId, path, retryCount + 1);
                    }
                    else
                    {
                        // On the last pass, an error_msg from the sign reply is returned to the
                        // caller. A null sign reply recurses with retryCount 3, which hits the cap
                        // and returns the fixed error.
                        return (signResult != null) ? new NewUploadPicResponse
                        {
                            Body = signResult.error_msg,
                            error_msg = signResult.error_msg
                        } : newUploadPic(shopId, path, retryCount + 1);
                    }
                }
                // pid and aliyungf_tc are filled from the shop's Appsecret and Appkey fields, next
                // to the signature and upload URL from step one.
                NewUploadPicRequest request = new NewUploadPicRequest
                {
                    username = shop.Name,
                    password = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(shop.Authcode),
                    uploadSign = signResult.uploadSignResult.data.signature,
                    uploadurl = signResult.uploadSignResult.data.url,
                    pid = shop.Appsecret,
                    cookie = shop.Remark,
                    aliyungf_tc = shop.Appkey,
                };
                // ImgToBase64String opens path + ".txt" with FileMode.Create, so any such file is
                // deleted before and after encoding. Delete failures are ignored so the upload can
                // go on.
                if (File.Exists(path + ".txt"))
                {
                    try { File.Delete(path + ".txt"); }
                    catch { }
                }
                // The image is always sent as a JPEG data URL. If the image cannot be read, the
                // helper returns "", and the request still goes out with an empty payload.
                request.imgJson = "data:image/jpeg;base64," + ImgToBase64String(path);
                var result = request.newUploadPic();
                if (File.Exists(path + ".txt"))
                {
                    try { File.Delete(path + ".txt"); }
                    catch { }
                }
                // Only a non-empty UploadResult.url counts as success. Anything else logs the
                // Body, if there is one, and uses up one of the three passes.
                if (result != null && result.UploadResult != null && !string.IsNullOrEmpty(result.UploadResult.url))
                {
                    return result;
                }
                else
                {
                    if (result != null && !string.IsNullOrEmpty(result.Body))
                    {
                        Log.WriteLog(result.Body);
                    }
                    return newUploadPic(shopId, path, retryCount + 1);
                }
            }
            catch (Exception ex)
            {
                // Any exception in a pass is logged and turned into a fixed error response, with
                // no further retry from this level.
                Log.WriteLog(ex);
                return new NewUploadPicResponse
                {
                    Body = "上传图片错误，请重试上传。",
                    error_msg = "上传图片错误，请重试上传。"
                };
            }
        }

        private static string ImgToBase64String(string Imagefilename)
        {
            // Declared outside the try so the finally block can close it whatever path is taken.
            FileStream fs = null;
            try
            {
                // Decodes any format GDI+ can read. The output is always re-encoded as JPEG,
                // whatever the source format.
                Bitmap bmp = new Bitmap(Imagefilename);
                fs = new FileStream(Imagefilename + ".txt", FileMode.Create);

                MemoryStream ms = new MemoryStream();

                // A Bitmap loaded from a file keeps that file locked until it is disposed. Copying
                // it into a new Bitmap lets the original be disposed at once, which frees the
                // file.
                Bitmap bmp1 = new Bitmap((Image)bmp);
                bmp.Dispose();
                bmp1.Save(ms, ImageFormat.Jpeg);
                bmp1.Dispose();
                // Copies the whole encoded stream into one array. The cast to int assumes the JPEG
                // is under 2 GB.
                byte[] arr = new byte[ms.Length];
                ms.Position = 0;
                ms.Read(arr, 0, (int)ms.Length);
                ms.Close();
                string base64 = Convert.ToBase64String(arr);
                fs.Close();
                return base64;
            }
            catch (Exception)
            {
                // Any failure, such as a missing file or an unreadable image, gives an empty
                // string rather than an exception.
                return "";
            }
            finally
            {
                // Runs on both paths. Closing fs twice on success is harmless, because
                // FileStream.Close may be called more than once.
                if (fs != null) fs.Close();
            }
        }
        public static UploadSpecResponse uploadSpec(int shopId, string parentId, string name)
        {
            // Starts the whole-call retry counter at 0.
            return uploadSpec(shopId, parentId, name, 0);
        }
        public static UploadSpecResponse uploadSpec(int shopId, string parentId, string name, int retryCount)
        {
            var shop = Tool.ToolServer.ShopData.GetShopById(shopId);
            if (shop == null)
            {
                return null;
            }
            UploadSpecRequest request = new UploadSpecRequest
            {
                username = shop.Name,
                password = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(shop.Authcode),
                ParentId = parentId,
                Name = name,
                cookie = shop.Remark,
                mall_id = Renrafen.CommonUtil.DataConvert.ToString(shop.UserId)
            };
            var result = request.uploadSpec();
            // A spec counts as created only when spec_id is non-empty. There is no rate-limit
            // polling here.
            if (result == null || string.IsNullOrEmpty(result.spec_id))
            {
                // Same bound as uploadItem: counts 0 to 3 recurse after 1 s and count 4 logs
                // error_msg with a tag, so there are up to five attempts.
                if (retryCount > 3)
                {
                    Log.WriteLog((result != null ? result.error_msg : "") + "(UploadSpecResponse)");
                    return result;
                }
                else
                {
                    System.Threading.Thread.Sleep(1000);
                    return uploadSpec(shopId, parentId, name, retryCount + 1);
                }
            }
            return result;
        }
        public static DelItemResponse delItem(int shopId, string itemId)
        {
            var shop = Tool.ToolServer.ShopData.GetShopById(shopId);
            if (shop == null)
            {
                return null;
            }
            DelItemRequest request = new DelItemRequest
            {
                username = shop.Name,
                password = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(shop.Authcode),
                itemID = itemId,
                cookie = shop.Remark,
                mall_id = Renrafen.CommonUtil.DataConvert.ToString(shop.UserId)
            };
            // Single attempt. The reply is returned as it is, with no retry or check.
            var result = request.DelItem();
            return result;
        }
        public static GetMyGoodsResponse GetMyGoods(int shopId, string goodscommitId)
        {
            // Starts the whole-call retry counter at 0.
            return GetMyGoods(shopId, goodscommitId, 0);
        }
        public static GetMyGoodsResponse GetMyGoods(int shopId, string goodscommitId, int retryCount)
        {
            var shop = Tool.ToolServer.ShopData.GetShopById(shopId);
            if (shop == null)
            {
                return null;
            }
            // Sends only the cookie and the id, passed through DataConvert.ToString.
            GetMyGoodsRequest request = new GetMyGoodsRequest
            {
                cookie = shop.Remark,
                goodsId = Renrafen.CommonUtil.DataConvert.ToString(goodscommitId)
            };
            var result = request.GetGood();
            // The polling starts when the Body contains frequency text 频繁. It ends early only on a
            // reply with a non-empty MyGoodsResult.cat_id.
            if (result != null && (!string.IsNullOrEmpty(result.Body) && result.Body.IndexOf("频繁") >= 0))
            {
                for (var i = 0; i < 40; i++)
                {
                    System.Threading.Thread.Sleep(1100);
                    result = request.GetGood();
                    if (result != null && result.MyGoodsResult != null && !string.IsNullOrEmpty(result.MyGoodsResult.cat_id))
                    {
                        break;
                    }
                }
            }

            // The final success test uses goods_name, not cat_id. A reply that stopped the polling
            // with a cat_id but no goods_name still counts as a failure.
            if (result == null || result.MyGoodsResult == null || string.IsNullOrEmpty(result.MyGoodsResult.goods_name))
            {
                // Up to five full attempts, each with up to 40 polls of 1.1 s, so a persistent
                // failure can block for several minutes.
                if (retryCount > 3)
                {
                    Log.WriteLog((result != null ? result.error_msg : "") + "(GetMyGoodsRequest)");
                    return result;
                }
                else
                {
                    System.Threading.Thread.Sleep(1000);
                    return GetMyGoods(shopId, goodscommitId, retryCount + 1);
                }
            }
            return result;
        }
        public static isCommitAvailableResponse isCommitAvailable(int shopId, string goodscommitId)
        {
            return isCommitAvailable(shopId, goodscommitId, 0);
        }
        public static isCommitAvailableResponse isCommitAvailable(int shopId, string goodscommitId, int retryCount)
        {
            var shop = Tool.ToolServer.ShopData.GetShopById(shopId);
            if (shop == null)
            {
                return null;
            }
            // Sends the cookie and the id only. The call it makes is CountryListGet on this
            // request type.
            isCommitAvailableRequest request = new isCommitAvailableRequest
            {
                cookie = shop.Remark,
                goodId = Renrafen.CommonUtil.DataConvert.ToString(goodscommitId)
            };
            var result = request.CountryListGet();
            // The polling starts on 频繁 in Body and stops on a reply with a non-null result and an
            // empty error_msg.
            if (result != null && (!string.IsNullOrEmpty(result.Body) && result.Body.IndexOf("频繁") >= 0))
            {
                for (var i = 0; i < 40; i++)
                {
                    System.Threading.Thread.Sleep(1100);
                    result = request.CountryListGet();
                    if (result != null && result.result != null && string.IsNullOrEmpty(result.error_msg))
                    {
                        break;
                    }
                }
            }
            // Success here means only that there is no error_msg. The result field is not checked
            // after polling, so a reply with no error but a null result is returned.
            if (result == null || !string.IsNullOrEmpty(result.error_msg))
            {
                // Counts 0 to 3 recurse after 1 s and count 4 logs and returns, so there are up to
                // five attempts.
                if (retryCount > 3)
                {
                    Log.WriteLog((result != null ? result.error_msg : "") + "(isCommitAvailableRequest)");
                    return result;
                }
                else
                {
                    System.Threading.Thread.Sleep(1000);
                    return isCommitAvailable(shopId, goodscommitId, retryCount + 1);
                }
            }
            return result;
        }
        public static SubmitItemResponse submitItem(int shopId, UploadItemEntity itemEntity)
        {
            // Starts the whole-call retry counter at 0.
            return submitItem(shopId, itemEntity, 0);
        }
        public static SubmitItemResponse submitItem(int shopId, UploadItemEntity itemEntity, int retryCount)
        {

            var shop = Tool.ToolServer.ShopData.GetShopById(shopId);
            if (shop == null)
            {
                return null;
            }
            SubmitItemRequest request = new SubmitItemRequest
            {
                username = shop.Name,
                password = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(shop.Authcode),
                Item = itemEntity,
                cookie = shop.Remark,
                mall_id = Renrafen.CommonUtil.DataConvert.ToString(shop.UserId)
            };
            var result = request.commitItem();
            // The polling starts on 频繁 in Body and stops on a reply whose contant field is empty.
            if (result != null && (!string.IsNullOrEmpty(result.Body) && result.Body.IndexOf("频繁") >= 0))
            {
                for (var i = 0; i < 40; i++)
                {
                    System.Threading.Thread.Sleep(1100);
                    result = request.commitItem();
                    if (result != null && string.IsNullOrEmpty(result.contant))
                    {
                        break;
                    }
                }
            }
            // The outer retry depends on error_msg, not on contant, so the two tests can disagree
            // about one reply.
            if (result == null || !string.IsNullOrEmpty(result.error_msg))
            {
                // Counts 0 to 3 recurse after 1 s and count 4 logs and returns, so there are up to
                // five submit attempts.
                if (retryCount > 3)
                {
                    Log.WriteLog((result != null ? result.error_msg : "") + "(submitItem)");
                    return result;
                }
                else
                {
                    System.Threading.Thread.Sleep(1000);
                    return submitItem(shopId, itemEntity, retryCount + 1);
                }
            }
            return result;
        }
        public static CastTemplateListGetResponse CastTemplateListGet(int shopId)
        {
            var shop = Tool.ToolServer.ShopData.GetShopById(shopId);
            if (shop == null)
            {
                return null;
            }
            CastTemplateListGetRequest request = new CastTemplateListGetRequest
            {
                username = shop.Name,
                password = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(shop.Authcode),
                cookie = shop.Remark,
                mall_id = Renrafen.CommonUtil.DataConvert.ToString(shop.UserId)
            };
            // No paging fields are set here, unlike the paged overload below. Single attempt.
            var result = request.CastTemplateListGet();
            return result;
        }
        public static ClothesFabricContentListGetResponse ClothesFabricContentListGet(int shopId)
        {
            var shop = Tool.ToolServer.ShopData.GetShopById(shopId);
            if (shop == null)
            {
                return null;
            }
            ClothesFabricContentListGetRequest request = new ClothesFabricContentListGetRequest
            {
                username = shop.Name,
                password = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(shop.Authcode),
                cookie = shop.Remark,
                mall_id = Renrafen.CommonUtil.DataConvert.ToString(shop.UserId)
            };
            // Single attempt with no null or error check. The caller gets the raw reply or null.
            var result = request.ClothesFabricContentListGet();
            return result;
        }
        public static ClothesFabricListGetResponse ClothesFabricListGet(int shopId)
        {
            var shop = Tool.ToolServer.ShopData.GetShopById(shopId);
            if (shop == null)
            {
                return null;
            }
            ClothesFabricListGetRequest request = new ClothesFabricListGetRequest
            {
                username = shop.Name,
                password = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(shop.Authcode),
                cookie = shop.Remark,
                mall_id = Renrafen.CommonUtil.DataConvert.ToString(shop.UserId)
            };
            // Single attempt with no null or error check.
            var result = request.ClothesFabricListGet();
            return result;
        }
        public static RuleLimitGetResponse RuleLimitGet(int shopid, string catId)
        {
            var shop = Tool.ToolServer.ShopData.GetShopById(shopid);
            if (shop == null)
            {
                return null;
            }
            RuleLimitGetRequest request = new RuleLimitGetRequest
            {
                username = shop.Name,
                password = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(shop.Authcode),
                catId = catId,
                cookie = shop.Remark,
                mall_id = Renrafen.CommonUtil.DataConvert.ToString(shop.UserId)
            };
            // Sends catId with the shop's credentials. Single attempt.
            var result = request.RuleLimitGet();
            return result;
        }
        //适用商品名处理
        public static string GetSellProName(string proName)
        {

            // Does one split-and-join pass for each entry in charSeparators, so every run of those
            // separators is removed. For example, " A B\tC " becomes "ABC". A null proName throws
            // on Trim.
            char[] charSeparators = new char[] { ' ', ' ', '\t' };
            string newproName = proName;
            foreach (char charSeparator in charSeparators)
            {
                // The Trim calls also strip other whitespace at the ends of each piece, such as a
                // newline next to a space. Interior characters of other kinds stay.
                string[] names = newproName.Trim().Split(charSeparator);
                string rstr = "";
                foreach (string sname in names)
                {
                    // Empty pieces come from neighbouring or edge separators and are skipped, so
                    // no gap is left.
                    if (!sname.Equals(""))
                    {
                        rstr += sname.Trim();
                    }
                }
                newproName = rstr;
            }
            return newproName;
        }

        public static CastTemplateListGetResponse CastTemplateListGet(int shopId, int pageNo, int pageSize)
        {
            var shop = Tool.ToolServer.ShopData.GetShopById(shopId);
            if (shop == null)
            {
                return null;
            }
            // pageNo and pageSize are sent as strings converted from the int arguments.
            CastTemplateListGetRequest request = new CastTemplateListGetRequest
            {
                username = shop.Name,
                password = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(shop.Authcode),
                pageNo = Renrafen.CommonUtil.DataConvert.ToString(pageNo),
                pageSize = Renrafen.CommonUtil.DataConvert.ToString(pageSize),
                cookie = shop.Remark,
                mall_id = Renrafen.CommonUtil.DataConvert.ToString(shop.UserId)
            };
            var result = request.CastTemplateListGet();
            return result;
        }
        /// <summary>
        /// Collects every cost template page by page.
        /// </summary>
        public static IList<CostTemplate> GetCastTemplateListByid(int shopId)
        {
            IList<CostTemplate> result = new List<CostTemplate>();
            // hasNum holds the total the server reports and is updated from each non-empty page.
            int hasNum = 0;
            int startIndex = 1;
            do
            {
                // Pages are 1-based with 10 per page.
                var temp = CastTemplateListGet(shopId, startIndex, 10);
                // A null or empty page stops the loop at once, so a failed request in the middle
                // returns only what was gathered so far.
                if (temp != null && temp.UploadResult != null && temp.UploadResult.costTemplateList != null && temp.UploadResult.costTemplateList.Count > 0)
                {
                    hasNum = Renrafen.CommonUtil.DataConvert.ToInt(temp.UploadResult.total);
                    foreach (var item in temp.UploadResult.costTemplateList)
                    {
                        result.Add(item);
                    }
                    // Only a page that has items moves the index on. With total 23, pages 1, 2 and
                    // 3 give 10, 20 and 23 items, and the loop stops because 23 is not greater
                    // than 23.
                    startIndex++;
                }
                else
                {
                    break;
                }
            } while (hasNum > result.Count);
            return result;
        }

        public static GetShopItemResponse GetShopItem(GetShopItemRequest request)
        {
            // Starts the attempt index at 0.
            return GetShopItem(request, 0);
        }
        public static GetShopItemResponse GetShopItem(GetShopItemRequest request, int index)
        {
            // Index 4 makes one last call with no check, so there are up to five calls in all,
            // back to back with no pause. The same request object is reused each time.
            if (index > 3)
            {
                return request.GetShopItem();
            }
            var result = request.GetShopItem();
            // A missing goodsList counts as a failure even when ShopItemData is present.
            if (result == null || result.ShopItemData == null || result.ShopItemData.goodsList == null)
            {
                return GetShopItem(request, index + 1);
            }
            return result;
        }
        public static GetGoodsCategoryResponse GetGoodsCategory(GetGoodsCategoryRequest request)
        {
            return GetGoodsCategory(request, 0);
        }
        public static GetGoodsCategoryResponse GetGoodsCategory(GetGoodsCategoryRequest request, int index)
        {
            // Same five-call pattern as GetShopItem, with no delay.
            if (index > 3)
            {
                return request.GetGoodsCategory();
            }
            var result = request.GetGoodsCategory();
            // Only a missing ShopItemData is checked here.
            if (result == null || result.ShopItemData == null)
            {
                return GetGoodsCategory(request, index + 1);
            }
            return result;
        }
        public static UngroupOrdersGetResponse UngroupOrdersGet(UngroupOrdersGetRequest request)
        {
            return UngroupOrdersGet(request, 0);
        }
        public static UngroupOrdersGetResponse UngroupOrdersGet(UngroupOrdersGetRequest request, int index)
        {
            // Same five-call pattern. Success means a non-null responseResult.
            if (index > 3)
            {
                return request.UngroupOrdersGet();
            }
            var result = request.UngroupOrdersGet();
            if (result == null || result.responseResult == null)
            {
                return UngroupOrdersGet(request, index + 1);
            }
            return result;
        }







        public static UserinfoGetResponse UserinfoGet(UserinfoGetRequest request, int shopId)
        {
            return UserinfoGet(request, shopId, 0);
        }
        public static UserinfoGetResponse UserinfoGet(UserinfoGetRequest request, int shopId, int index)
        {
            // Re-reads the shop on every attempt and overwrites the caller's request.cookie with
            // it, so the caller's object is changed.
            var shop = Tool.ToolServer.ShopData.GetShopById(shopId);
            if (shop == null)
            {
                return null;
            }
            request.cookie = shop.Remark;
            // At index 4 one last unchecked call is made, so there are up to five calls. There is
            // no pause between them.
            if (index > 3)
            {
                return request.UserinfoGet();
            }
            var result = request.UserinfoGet();
            if (result == null || result.Result == null)
            {
                return UserinfoGet(request, shopId, index + 1);
            }
            return result;
        }
        public static goodsLimitDeleteResponse goodsLimitDelete(goodsLimitDeleteRequest request, int shopId)
        {
            return goodsLimitDelete(request, shopId, 0);
        }
        public static goodsLimitDeleteResponse goodsLimitDelete(goodsLimitDeleteRequest request, int shopId, int index)
        {
            // Like UserinfoGet, this writes the shop cookie into the request passed in before
            // every attempt.
            var shop = Tool.ToolServer.ShopData.GetShopById(shopId);
            if (shop == null)
            {
                return null;
            }
            request.cookie = shop.Remark;
            // The final call at index 4 skips both the polling and the result check.
            if (index > 3)
            {
                return request.goodsLimitDelete();
            }
            var result = request.goodsLimitDelete();
            // The polling starts on 频繁 in Body. It runs up to 60 times, 1.1 s apart (about 66 s),
            // and stops at the first non-null Result.
            if (result != null && (!string.IsNullOrEmpty(result.Body) && result.Body.IndexOf("频繁") >= 0))
            {
                for (var i = 0; i < 60; i++)
                {
                    System.Threading.Thread.Sleep(1100);
                    result = request.goodsLimitDelete();
                    if (result != null && result.Result != null)
                    {
                        break;
                    }
                }
            }
            // Still no Result after polling uses up one of the outer attempts. Each outer attempt
            // can poll again, with no pause between them.
            if (result == null || result.Result == null)
            {
                return goodsLimitDelete(request, shopId, index + 1);
            }
            return result;
        }

        public static goodsDeleteResponse goodsDelete(goodsDeleteRequest request, int shopId)
        {
            return goodsDelete(request, shopId, 0);
        }
        public static goodsDeleteResponse goodsDelete(goodsDeleteRequest request, int shopId, int index)
        {
            // Sets the shop cookie into the request passed in on every attempt.
            var shop = Tool.ToolServer.ShopData.GetShopById(shopId);
            if (shop == null)
            {
                return null;
            }
            request.cookie = shop.Remark;
            if (index > 3)
            {
                return request.goodsDelete();
            }
            var result = request.goodsDelete();
            // The polling runs up to 60 times at 1.1 s and stops only when success converts to
            // true through DataConvert.ToBoolean.
            if (result != null && (!string.IsNullOrEmpty(result.Body) && result.Body.IndexOf("频繁") >= 0))
            {
                for (var i = 0; i < 60; i++)
                {
                    System.Threading.Thread.Sleep(1100);
                    result = request.goodsDelete();
                    if (result != null && Renrafen.CommonUtil.DataConvert.ToBoolean(result.success))
                    {
                        break;
                    }
                }
            }
            // The outer retry fires only when success is empty. A non-empty success that does not
            // convert to true, such as "false", is returned without retry.
            if (result == null || string.IsNullOrEmpty(result.success))
            {
                return goodsDelete(request, shopId, index + 1);
            }
            return result;
        }

        #region 截取指定个数
        /// <summary>
        /// 截取指定个数
        /// </summary>
        public static string GetSubString(string name, int lenght, string type)
        {
            // Cuts a string to a display width of lenght. Characters in U+4E00 to U+9FBB and the
            // punctuation accepted by isChineseSign count 2, and all others count 1. "Front" keeps
            // the start, "Behind" keeps the end, and any other type, a null name or an empty name
            // returns name unchanged.
            if (!string.IsNullOrEmpty(name))
            {
                char[] originalChars = name.ToCharArray();
                int charLength = 0;
                char[] newChars = null;
                char[] newCharL = null;
                // There can be no more characters than width units, so the buffers hold
                // min(length, lenght) chars. Unused slots stay '\0'.
                if (originalChars.Length >= lenght)
                {
                    newChars = new char[lenght];
                    newCharL = new char[lenght];
                }
                else
                {
                    newChars = new char[originalChars.Length];
                    newCharL = new char[originalChars.Length];

                }
                switch (type)
                {
                    case "Front":
                        for (var i = 0; i < originalChars.Length; i++)
                        {
                            // A wide character is added only if it fits. If the total would pass
                            // lenght, it is dropped and the loop ends. For example, "a中" with
                            // lenght 2 gives "a".
                            if (originalChars[i] >= '\u4E00' && originalChars[i] <= '\u9FBB')
                            {
                                charLength += 2;
                                // Reaching exactly lenght keeps this character and stops. For
                                // example, "ab中文" with lenght 4 counts 1, 2, 4 and gives "ab中".
                                if (charLength == lenght)
                                {
                                    newChars[i] = originalChars[i];
                                    break;
                                }
                                else if (charLength > lenght)
                                {
                                    break;
                                }
                                newChars[i] = originalChars[i];
                            }
                            else if (isChineseSign(originalChars[i]))
                            {
                                charLength += 2;
                                if (charLength == lenght)
                                {
                                    newChars[i] = originalChars[i];
                                    break;
                                }
                                else if (charLength > lenght)
                                {
                                    break;
                                }
                                newChars[i] = originalChars[i];
                            }
                            else
                            {
                                charLength++;
                                newChars[i] = originalChars[i];
                                if (charLength == lenght)
                                {
                                    break;
                                }
                            }
                        }
                        string english = new string(newChars);
                        // Unused '\0' slots are trimmed. The whitespace Trim can also drop end
                        // spaces that were counted, so the result may be narrower than lenght.
                        return english.Trim().Trim('\0');
                    case "Behind":
                        string english1 = "1";
                        int display = -1;
                        // Scans from the end. display is the write position in newCharL, so the
                        // kept tail is stored back to front.
                        for (int i = originalChars.Length - 1; i > -1; i--)
                        {
                            display++;
                            if (originalChars[i] >= '\u4E00' && originalChars[i] <= '\u9FBB')
                            {
                                charLength += 2;
                                // For example, "ab中文" with lenght 4 reads 文 (2) and then 中 (4) and
                                // stops, which stores "文中".
                                if (charLength == lenght)
                                {
                                    newCharL[display] = originalChars[i];
                                    break;
                                }
                                else if (charLength > lenght)
                                {
                                    break;
                                }
                                newCharL[display] = originalChars[i];
                            }
                            else if (isChineseSign(originalChars[i]))
                            {
                                charLength += 2;
                                if (charLength == lenght)
                                {
                                    newCharL[display] = originalChars[i];
                                    break;
                                }
                                else if (charLength > lenght)
                                {
                                    break;
                                }
                                newCharL[display] = originalChars[i];
                            }
                            else
                            {
                                charLength++;
                                newCharL[display] = originalChars[i];
                                if (charLength == lenght)
                                {
                                    break;
                                }
                            }
                        }
                        english1 = new string(newCharL);
                        // The Trim runs on the reversed buffer, so trailing '\0' slots go first.
                        // Whitespace is trimmed from both ends before the order is restored.
                        english1 = english1.Trim().Trim('\0');
                        // Restores the tail to its original order, so "文中" becomes "中文".
                        return Reverse(english1);
                }
            }
            else
            {
                return name;
            }
            return name;
        }
        #endregion
        #region 将字符串倒序
        /// <summary>
        /// 将字符串倒序
        /// </summary>
        /// <param name="text">需要反转的字符串</param>
        public static string Reverse(string text)
        {
            // Reverses UTF-16 code units one at a time by repeated string concatenation. A null
            // text throws on ToCharArray.
            char[] originalChars = text.ToCharArray();
            string reverseString = string.Empty;
            for (int i = originalChars.Length - 1; i > -1; i--)
            {
                reverseString += originalChars[i];
            }
            return reverseString;
        }
        #endregion
        #region 是否为中文字符
        /// <summary>
        /// 是否为中文字符
        /// </summary>
        public static bool isChineseSign(char ch)
        {
            // Only the full-width punctuation listed here counts as wide in GetSubString. CJK
            // ideographs are matched there by range, and all other characters fall through to
            // false and count as width 1.
            if (ch == '，' || ch == '。' || ch == '？'
                || ch == '！' || ch == '，' || ch == '、'
                || ch == '【' || ch == '】' || ch == '；'
                || ch == '：' || ch == '「' || ch == '」'
                || ch == '『' || ch == '』'
                || ch == '‘' || ch == '’' || ch == '“'
                || ch == '”' || ch == '（' || ch == '）'
                || ch == '〔' || ch == '〕')
            {
                return true;
            }
            return false;
        }
        #endregion
    }
}
