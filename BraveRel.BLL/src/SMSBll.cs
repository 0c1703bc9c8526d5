/*
 * Gates, composes, sends and records SMS notifications for manufacturers and their customers.
 * CheckSend, built on CheckSendLogic, uses system settings, the SMS balance table and the company
 * record to decide whether a business code may send. For a short list of account-related codes it
 * can fall back to the manufacturer's own balance. The six-argument SendSMS adds the signature,
 * calls SMSHelper, decrements the balance and writes an SMSLog row; the template overload and
 * GetSendSMSTemplate first fill numbered {n} placeholders. The order, payment, registration,
 * league, recharge and visit methods load their business records, choose recipients and
 * placeholder values, then pass through these layers, while most helper fields are recreated on
 * entry from the stored database name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BraveRel.Comm;
using BraveRel.DAL;
using BraveRel.Model;
using BraveRel.Model.Enum;

namespace BraveRel.BLL
{
	/// <summary>
	/// 短信发送封装
	/// 
	/// </summary>
	public class SMSBll
	{
		/// <summary>
		/// Database name handed to the database-bound helpers this class creates; it is empty when
		/// the parameterless constructor was used. SMSBalance, SMSLog_Sys, AccountBll,
		/// WxSmallPayAuthBll and the fallback SystemSettingBll in GetSendSMSTemplate are created
		/// without it.
		/// </summary>
		private string _dbName;
		/// <summary>
		/// The helper fields below hold the most recently created instances. The methods that use
		/// them overwrite them on entry, so they carry no state between calls, except that
		/// AuthExpiredWaringSendSMS reuses whichever of its three helpers are already set.
		/// </summary>
		SystemSettingBll settingbll;
		SMSLogBll smslogbll;
		SMSBalance smsbalancebll;
		SMSTemplate smstemplate;
		CustomerDataBll customerBll;
		LogisticsCompanyDataBll logisticscompanybll;
		CompanyData companybll;
		OrderDataBll orderbll;
		StockOutDetailBll stockoutdetailbll;
		OrderDetailBll orderdetailbll;
		ProceedsDataBll proceedsBll;
		StaffDataBll staffbll;
		LogisticsDataBll logisticsBll;
		Product_logistics_mid plmidBll;

        JoinInfo joinInfoBll;

		/// <summary>
		/// Leaves the database name empty, so every helper created later on this instance receives
		/// an empty name.
		/// </summary>
		public SMSBll()
		{
			_dbName = string.Empty;
		}

		/// <summary>
		/// Stores the name that the database-bound helpers created by later calls on this instance
		/// receive.
		/// </summary>
		public SMSBll(string dbName)
		{
			_dbName = dbName;
		}

		/// <summary>
		/// 所有发送短信验证(模板，数量，厂家开关)
		/// 给定btype业务类型
		/// </summary>
		/// <param name="manufacturersId">厂家ID(数据归属)</param>
		/// <param name="affidataId">客户ID</param>
		/// <param name="sendType">业务类型,在这里是方法</param>
		public ReturnData CheckSend(Guid manufacturersId, Guid affidataId, string sendType)
		{
			settingbll = new SystemSettingBll(this._dbName);
			ReturnData returnvalue = new ReturnData
			{
				Result = true
			};

			Guid gIdManufacturers = manufacturersId;
			// An empty customer ID means the manufacturer sends on its own account. Both IDs are
			// then equal, so the step-3 fallback below can never run for such a call.
			Guid gIdAffidataId = (Guid.Empty == affidataId ? manufacturersId : affidataId);

			//1.先判断当前厂家
			returnvalue = CheckSendLogic(manufacturersId, affidataId, sendType);

            //2.先特殊判断当前厂家的订货平台客户ID开关
            bool bIsSendCustomer = true;
            // Only the registration-notice code has this extra customer-level switch, read with
            // the two-argument GetModelByCode keyed by the resolved customer ID. It can override a
            // passing CheckSendLogic result: a non-empty stored value is converted with
            // Transform.TransBool, and false makes the whole check fail. A missing or empty value
            // keeps the default true, so the notice stays on unless it is explicitly switched off.
            if ("SMSToCustomerAfterRegisterCheck".Equals(sendType))//注册成功发送短信通知
            {
              
                string skey = settingbll.GetModelByCode(sendType, gIdAffidataId);
                if (!string.IsNullOrEmpty(skey))
                {
                    bIsSendCustomer = Transform.TransBool(skey);
                }


                // A false bIsSendCustomer also blocks the manufacturer fallback in step 3. A
                // customer that switched this notice off is therefore never charged to the
                // manufacturer's balance.
                if (!bIsSendCustomer)//注册成功发送短信通知功能未开启
                {
                    returnvalue.Result = false;
                    returnvalue.Message = "客户注册成功发送短信通知功能未开启";
                    ExceptionHandler.HandleException("客户注册成功发送短信通知功能未开启," + "所属ID:" + gIdAffidataId.ToString() + "禁用功能：" + sendType);//附带业务关联短信开关,模板存在
                }
            }



			//3.子帐号验证不通过时,根据短信校验功能配置，再检测是否共用主账号短信数量
			if (!returnvalue.Result && (gIdManufacturers != gIdAffidataId) && bIsSendCustomer)
			{
				// The fallback is considered only when the customer-level check failed and the
				// customer is a separate account. It stays off unless the code is in the
				// seven-entry list below and the manufacturer's AllowManufacturersSMSSurplus
				// setting reads "true" in any letter case.
				bool bIsLastManufacturersBalanceSMS = false;

				if ("SMSToCustomerAfterRegisterCheck".Equals(sendType) || "SMSToCustomerForgetPwdReset".Equals(sendType) ||
					"SMSToCustomerWeixinPhoneCheck".Equals(sendType) || "SMSNoCheck".Equals(sendType) ||
					"SMSToLogin".Equals(sendType) || "SMSToRegister".Equals(sendType) || "SMSToWxSmallPayApply".Equals(sendType))//白名单功能(登陆，注册，忘记密码，微信手机验证)
				{//共用子帐户
					// The switch is read with the manufacturer as both owner and customer, so it
					// belongs to the manufacturer account and not to the customer. A null value
					// becomes an empty string so that ToLower cannot throw.
					string skey = settingbll.GetModelByCode("AllowManufacturersSMSSurplus", gIdManufacturers, gIdManufacturers);//可子帐户共用短信猜数开关
					skey = skey ?? "";
					bIsLastManufacturersBalanceSMS = "true".Equals(skey.ToLower());
					ExceptionHandler.HandleException("是否开启子帐号共用主帐号短信数量:" + bIsLastManufacturersBalanceSMS.ToString() + "厂家ID:" + gIdManufacturers.ToString());
				}

				if (bIsLastManufacturersBalanceSMS)//遵守共用子帐户短信配置
				{
					// The manufacturer is re-checked as its own customer, so switches, balance and
					// signature now come from the manufacturer's rows, and this result replaces
					// the failed one. SendSMS reads ReturnObj = true to charge the manufacturer's
					// balance row instead of the customer's. Example: customer C of manufacturer M
					// has no balance row with SurplusQty > 0, the code is SMSToLogin and the
					// switch is "True". The check for C fails, the check for M passes, and the
					// message is charged to row (M, M).
					returnvalue = CheckSendLogic(manufacturersId, manufacturersId, sendType);
					returnvalue.ReturnObj = bIsLastManufacturersBalanceSMS;
				}
			}
			// Callers read Result and Message. ReturnObj is set only on the fallback path;
			// otherwise it keeps ReturnData's default, which SendSMS treats as "charge the
			// customer".
			return returnvalue;
		}

		/// <summary>
		/// 所有发送短信验证(模板，数量，厂家开关), 作为内部校验配置用
		/// 给定btype业务类型
		/// </summary>
		/// <param name="manufacturersId">厂家ID(数据归属)</param>
		/// <param name="affidataId">客户ID</param>
		/// <param name="sendType">业务类型,在这里是方法</param>
		public ReturnData CheckSendLogic(Guid manufacturersId, Guid affidataId, string sendType)
		{
			// Each helper is created fresh here, so this method works whether it is called on its
			// own or from CheckSend, with no earlier call required.
			companybll = new CompanyData(this._dbName);
			settingbll = new SystemSettingBll(this._dbName);
			smsbalancebll = new SMSBalance();
			ReturnData returnvalue = new ReturnData
			{
				Result = true
			};

			Guid gIdManufacturers = manufacturersId;
			// The resolved customer ID selects the customer-level settings and the balance row,
			// while the manufacturer ID stays the owner in the settings and balance queries.
			Guid gIdAffidataId = (Guid.Empty == affidataId ? manufacturersId : affidataId);

			try
			{
                // Codes in this ten-entry list skip both on/off switches, but they still need a
                // positive balance and a signature further down. Every other code must pass the
                // global AllowSendSMS switch and then its own per-code switch. The list is longer
                // than the seven-entry fallback list in CheckSend.
                if (!"SMSJoinInfoCheck".Equals(sendType) && !"SMSToCustomerAfterRegisterCheck".Equals(sendType)
                    && !"SMSToCustomerForgetPwdReset".Equals(sendType) && !"SMSToCustomerWeixinPhoneCheck".Equals(sendType)
                    && !"SMSNoCheck".Equals(sendType) && !"SMSToLogin".Equals(sendType) && !"SMSToRegister".Equals(sendType) &&
                    !"SMSToWxSmallPayApply".Equals(sendType) &&!"SMSToImageSearchNumber".Equals(sendType) && !"SMSToApplySupplyShop".Equals(sendType) )//白名单功能(登陆，注册，忘记密码，微信手机验证)
                {
                    // The comparison is exact and case-sensitive: only the stored text "True"
                    // enables sending. A null value, an empty value or any other spelling disables
                    // it.
                    if (!"True".Equals(settingbll.GetModelByCode("AllowSendSMS", gIdManufacturers, gIdAffidataId)))//1.厂家自定义发短信开关
                    {
                        returnvalue.Result = false;
                        returnvalue.Message = "发短信功能已禁用";
                        ExceptionHandler.HandleException("自定义发短信功能的总开关未开启,厂家ID:" + manufacturersId.ToString());
                        return returnvalue;
                    }


                    // The per-code switch is a setting whose code is the business code itself. It
                    // is read for the same manufacturer and customer and follows the same exact
                    // "True" rule.
                    bool bCustomizeSMSSet = "True".Equals(settingbll.GetModelByCode(sendType, gIdManufacturers, gIdAffidataId));
                    //兼容业务代码要点击才发短信
                    if (sendType == "SMSToCustomerWxSmallPayAuthExpiredWaring")
                    {
                        //兼容厂家数据，未添加时，default 开启
                        bCustomizeSMSSet = true;

                        // For the authorization-expiry warning the rule is inverted. A missing
                        // setting counts as enabled, and only the exact text "False" turns it off;
                        // any other value, including lower-case "false", leaves it on.
                        if ("False".Equals(settingbll.GetModelByCode(sendType, gIdManufacturers, gIdAffidataId)))//厂家显式关闭时
                        {
                            bCustomizeSMSSet = false;
                        }

                    }

                    // Failing either switch returns at once. The balance and signature checks do
                    // not run, and the failure is reported only through ExceptionHandler.
                    if (!bCustomizeSMSSet)//业务短信，子开关
                    {
                        returnvalue.Result = false;
                        returnvalue.Message = "发短信功能已禁用";
                        ExceptionHandler.HandleException("自定义发短信功能个别功能已禁用,厂家ID:" + manufacturersId.ToString() + "禁用功能：" + sendType);//附带业务关联短信开关,模板存在
                        return returnvalue;
                    }
                }


				//短信数量查询
				string sstrwhere = string.Format(" ManufacturersId='{0}' and CustomerId='{1}' and Release=1 and SurplusQty>0",
					 manufacturersId, gIdAffidataId);

				// The balance row must match both the manufacturer and the resolved customer, be
				// released (Release=1) and have SurplusQty greater than zero. A null result and a
				// result with an empty Id both mean there is no usable balance.
				Model.SMSBalance smsbalancebllModel = smsbalancebll.GetModel(sstrwhere);
				if (smsbalancebllModel == null || smsbalancebllModel.Id == Guid.Empty)//3.客户所属厂家
				{
					returnvalue.Result = false;
					returnvalue.Message = "发短信功能已禁用或发送数量已经用完";
					ExceptionHandler.HandleException("发短信功能已禁用或发送数量已经用完,厂家ID:" + manufacturersId.ToString());
					return returnvalue;
				}

                //短信签名规则修改， 系统设置里若无改变量再取 厂家设置名称
                if (string.IsNullOrEmpty(settingbll.GetModelByCode("SignatureName", gIdManufacturers, gIdAffidataId)))
                {
                    // A signature is required. Either the SignatureName setting is non-empty, or a
                    // CompanyData row exists whose manufacturersId column equals the resolved
                    // customer ID and whose Id is above zero. SendSMS later builds the signature
                    // from the same two sources in the same order.
                    Model.CompanyData Model_Id = companybll.GetModel(string.Format(" [manufacturersId]='{0}'", gIdAffidataId));
					if (Model_Id == null || Model_Id.Id <= 0)//4.短信签名
					{
						returnvalue.Result = false;
						returnvalue.Message = "短信签名不能为空";
						ExceptionHandler.HandleException("短信签名(订货平台自定义名称)不能为空,厂家ID:" + manufacturersId.ToString());
						return returnvalue;
					}
				}
			}
			catch (Exception ex)
			{
				// An exception from the setting, balance or company lookups becomes a failed
				// result carrying the exception text, so callers get a ReturnData instead of a
				// thrown exception.
				returnvalue.Result = false;
				returnvalue.Message = ex.Message;
				ExceptionHandler.HandleException(ex);
			}
			return returnvalue;
		}

		/// <summary>
		/// 共有短信发送
		/// 订单创建，注册，订单状态等
		/// </summary>
		/// <param name="manufacturersId">厂家ID(模板所属)</param>
		/// <param name="affidataId">客户ID</param>
		/// <param name="sendType">发送短信类型</param>
		/// <param name="phone">接收号码</param>
		/// <param name="result">结果是否成功</param>
		/// <param name="sendContent">发送内容</param>
		public ReturnData SendSMS(Guid manufacturersId, Guid affidataId, string sendType, string phone, string result, string sendContent)
		{
			// All four helpers are recreated. smslogbll is the instance that writes this method's
			// SMSLog row.
			companybll = new CompanyData(this._dbName);
			settingbll = new SystemSettingBll(this._dbName);
			smsbalancebll = new SMSBalance();
			smslogbll = new SMSLogBll(this._dbName);
			ReturnData returnvalue = new ReturnData
			{
				Result = true,
				Message = "发送成功"
			};
			Guid gIdManufacturers = manufacturersId;
			Guid gIdAffidataId = (Guid.Empty == affidataId ? manufacturersId : affidataId);

			try
			{
                //发短信验证
                ReturnData CheckSendResult = CheckSend(manufacturersId, affidataId, sendType);

                #region 客户订单通知客服自定义短信发送验证

                // For the two customer-order notifications with a single recipient, passing the
                // matching staff-level check (SMSToStaffAfterCustomerOrder or
                // SMSToStaffCancelOrder) is enough to send even when the code's own check failed.
                // Only Result is overridden here. ReturnObj still comes from the first check, so
                // that check alone decides whose balance is charged.
                if (sendType == "SMSToOneAfterCustomerOrder" || sendType == "SMSToOneCancelOrder")
                {
                    ReturnData returnSaleSMS = new ReturnData() { Result = true };//业务员的短信
                    if (sendType == "SMSToOneAfterCustomerOrder")
                    {
                        returnSaleSMS = CheckSend(manufacturersId, affidataId, "SMSToStaffAfterCustomerOrder");
                    }
                    else 
                    {
                        returnSaleSMS = CheckSend(manufacturersId, affidataId, "SMSToStaffCancelOrder");
                    }

                    if (returnSaleSMS.Result)
                    {
                        CheckSendResult.Result = true;
                    }
                }
                #endregion

                // When the check fails, nothing is sent, charged or logged.
                if (CheckSendResult.Result)
                {
                    // This is true only when CheckSend took the manufacturer fallback. It decides
                    // which balance row is decremented and is noted in the log description.
                    bool bSendSMSManufacturersId = CheckSendResult.ReturnObj != null && (bool)CheckSendResult.ReturnObj;

					// The signature is resolved in this order: the SignatureName setting for this
					// manufacturer and customer, then the Name of the CompanyData row keyed by the
					// resolved customer ID, then a fixed default text. So every message except
					// SMSToWxSmallPayApply ends with a bracketed signature.
					string skey_SignatureName = settingbll.GetModelByCode("SignatureName", gIdManufacturers, gIdAffidataId);
					if (string.IsNullOrEmpty(skey_SignatureName))
					{
						Model.CompanyData Model_Id = companybll.GetModel(string.Format(" [manufacturersId]='{0}'", gIdAffidataId));
						skey_SignatureName = Model_Id != null ? Model_Id.Name : "";
					}
					if (string.IsNullOrEmpty(skey_SignatureName))
						skey_SignatureName = "订货帮";


                    //发短信
					string Content = sendContent + "【" + skey_SignatureName + "】";
					//微信小程序申请微额支付
					if ("SMSToWxSmallPayApply".Equals(sendType))
					{
						// The mini-program payment-application code is sent exactly as given,
						// without the appended signature.
						Content = sendContent;
					}

                    // The manufacturer ID goes to SMSHelper as a string, and the gateway outcome
                    // comes back in Result.
                    ReturnData sendReturnData = SMSHelper.SMSSendContent(phone, Content, gIdManufacturers.ToString());
                    if (sendReturnData.Result)
                    {
                        //减少短信数量
                        string strwhere_smsbalance = string.Format(" ManufacturersId='{0}' and CustomerId='{1}' and Release=1",
                            manufacturersId, (bSendSMSManufacturersId ? manufacturersId : gIdAffidataId));

                        // The balance row is read again, keyed by the manufacturer and by either
                        // the manufacturer itself (fallback) or the resolved customer, and
                        // SurplusQty drops by one. Example: a SurplusQty of 5 becomes 4 after one
                        // successful send. Nothing is decremented when the gateway reports
                        // failure.
                        Model.SMSBalance smsbalancebllModel_smsbalance = smsbalancebll.GetModel(strwhere_smsbalance);
                        smsbalancebllModel_smsbalance.SurplusQty -= 1;
                        smsbalancebllModel_smsbalance.ModifierDate = DateTime.Now;
                        smsbalancebll.Update(smsbalancebllModel_smsbalance);
                    }
                    else
                    {
                        // A gateway failure marks the result as failed, but the method still goes
                        // on to write the log row with State 0, so failed attempts are recorded
                        // too.
                        returnvalue.Result = false;
                        ExceptionHandler.HandleException("短信接口发送失败！");
                    }


                    //添加发送日志
                    Model.SMSTemplate smstemplatemodel = settingbll.GetSMSTemplatePropertiesDesc(sendType);
					// The log row records the signed text, the receiver, the caller's result
					// string, a State of 1 or 0 from the gateway, and the template title as
					// ActionName. CustomerId is the resolved customer even when the manufacturer's
					// balance paid for the message.
					Model.SMSLog smslogbllModel = new Model.SMSLog()
					{
						Id = Guid.NewGuid(),
						ManufacturersId = gIdManufacturers,
						CustomerId = gIdAffidataId,
						SendTime = DateTime.Now,
						SendContent = Content,
						Received = phone,
						Result = result,
						State = sendReturnData.Result ? 1 : 0,
						Times = 1,
						Description = bSendSMSManufacturersId ? "子帐号共用主帐号短信数量" : "",
						ActionCode = sendType,
						ActionName = smstemplatemodel.Title
					};
                    //添加发送记录
                    if (!smslogbll.Add(smslogbllModel))
                    {
                        // A failed log insert replaces any earlier outcome with the (101)
                        // customer-service message and returns at once. By then the balance has
                        // already been decremented.
                        returnvalue.Result = false;
                        returnvalue.Message = "短信发送错误(101)，请联系客服";
                        ExceptionHandler.HandleException("添加短信发送记录和更新剩余条数发生错误");
                        return returnvalue;
                    }
                }

			}
			catch (Exception ex)
			{
				returnvalue.Result = false;
				returnvalue.Message = ex.Message;
				ExceptionHandler.HandleException(ex);
			}
			return returnvalue;
		}

		/// <summary>
		/// 1s不联动的发送短信
		/// </summary>
		/// <param name="manufacturersId"></param>
		/// <param name="affidataId"></param>
		/// <param name="sendType"></param>
		/// <param name="phone"></param>
		/// <param name="contentsign"></param>
		/// <returns></returns>
		public ReturnData SendSMS(Guid manufacturersId, Guid affidataId, string sendType, string phone, string contentsign)
		{
			// Sends contentsign exactly as given: there is no CheckSend, no signature and no
			// balance change. The gateway outcome goes only into the State of the SMSLog_Sys row.
			// The returned Result turns false only when that row cannot be added or an exception
			// occurs.
			ReturnData returnvalue = new ReturnData
			{
				Result = true,
				Message = "发送成功"
			};
			try
			{
				SMSLog_Sys smslogsysbll = new SMSLog_Sys();

				//发短信
				ReturnData sendReturnData = SMSHelper.SMSSendContent(phone, contentsign, manufacturersId.ToString());
				if (sendReturnData.Result)
				{
					// A success is only traced through ExceptionHandler. A failure is not reported
					// here; it shows up as State 0 in the log row below.
					ExceptionHandler.HandleException(phone + "短信发送成功");
				}
				//添加发送日志
				Model.SMSLog_Sys smslogsysModel = new Model.SMSLog_Sys()
				{
					Id = Guid.NewGuid(),
					ManufacturersId = manufacturersId,
					CustomerId = affidataId,
					SendTime = DateTime.Now,
					SendContent = contentsign,
					Received = phone,
					Result = string.Empty,
					State = sendReturnData.Result ? 1 : 0,
					Times = 1,
					Description = "不扣取短信条数，直接发送短信",
					ActionCode = sendType,
					ActionName = "直发短信"
				};
				//添加发送记录
				if (!smslogsysbll.Add(smslogsysModel))
				{
					returnvalue.Result = false;
					returnvalue.Message = "短信发送错误(101)，请联系客服";
					ExceptionHandler.HandleException("添加短信发送记录错误");
					return returnvalue;
				}
			}
			catch (Exception ex)
			{
				returnvalue.Result = false;
				returnvalue.Message = ex.Message;
				ExceptionHandler.HandleException(ex);
			}
			return returnvalue;
		}

		/// <summary>
		/// 共有短信发送
		/// </summary>
		/// <param name="manufacturersId">厂家ID(数据归属)</param>
		/// <param name="affidataId">客户ID</param>
		/// <param name="sendType">发送短信类型</param>
		/// <param name="phone">接收号码</param>
		/// <param name="placeholders">扩展字段(替换Template中的占位符)</param>
		public ReturnData SendSMS(Guid manufacturersId, Guid affidataId, string sendType, string phone, string[] placeholders)
		{
			// Looks up the released template row for this manufacturer, resolved customer and
			// code. Single quotes in the code are doubled so the code stays one string literal
			// inside the filter.
			smstemplate = new SMSTemplate(this._dbName);
			ReturnData returnvalue = new ReturnData();

			// The same empty-customer rule as CheckSend: an empty customer ID reads the
			// manufacturer's own template row.
			Guid gIdAffidataId = (Guid.Empty == affidataId ? manufacturersId : affidataId);

			try
			{
				string strwhere = string.Format(" ManufacturersId='{0}' and CustomerId='{1}' and TemplateCode='{2}'" +
					" and Release=1", manufacturersId, gIdAffidataId, (sendType ?? string.Empty).Replace("'", "''"));

				Model.SMSTemplate smstemplatebll = smstemplate.GetModel(strwhere);//1.模板
				if (smstemplatebll != null && !string.IsNullOrEmpty(smstemplatebll.MsgContent))
				{
					string Content = smstemplatebll.MsgContent;
					// Placeholders are positional: placeholders[i] replaces every "{i}" in the
					// text. Example: the template "Order {0} shipped by {1}" with ["A1001",
					// "Express"] gives "Order A1001 shipped by Express". Tokens without a matching
					// element stay literal, extra elements are ignored, and a null array throws
					// and is caught below.
					for (int i = 0; i < placeholders.Length; i++)
					{
						Content = Content.Replace("{" + i + "}", placeholders[i]);
					}

                    // Hands the filled text to the six-argument overload with an empty result
                    // string. That overload runs CheckSend again, appends the signature, charges
                    // the balance and logs the send.
                    return this.SendSMS(manufacturersId, affidataId, sendType, phone, "", Content);
				}//针对最优先的短信 ，抽取出来, 特殊处理。客户销售经理拜访计划提醒
				else if (sendType == "SMSToOneStaffVisitRemind")
				{
					// When no customer-specific template exists, the visit reminder falls back to
					// a descriptor from SMSHelper.GetSMSDescript. The descriptor is parsed as JSON
					// into an SMSTemplate, and only its MsgContent is used. An empty descriptor
					// fails with the (201) message.
					string content=string.Empty;
					content=SMSHelper.GetSMSDescript("SMSToOneStaffVisitRemind");
					if(content.IsNullOrEmpty())
					{
						returnvalue.Result = false;
						returnvalue.Message = "短信发送错误(201)，请联系客服";
						ExceptionHandler.HandleException("发送短信模板内容不能为空");
						return returnvalue;
					}
					Model.SMSTemplate model = Newtonsoft.Json.JsonConvert.DeserializeObject<Model.SMSTemplate>(content);
					string Content = model.MsgContent;
					for (int i = 0; i < placeholders.Length; i++)
					{
						Content = Content.Replace("{" + i + "}", placeholders[i]);
					}
					return this.SendSMS(manufacturersId, affidataId, sendType, phone, "", Content);
				}
				{
					// Reached only when neither branch above returned. Any other code without a
					// released, non-empty template fails with the (201) message.
					returnvalue.Result = false;
					returnvalue.Message = "短信发送错误(201)，请联系客服";
					ExceptionHandler.HandleException("发送短信模板内容不能为空");
					return returnvalue;
				}

			}
			catch (Exception ex)
			{
				// Unlike the other methods, this one returns exceptions without passing them to
				// ExceptionHandler.
				returnvalue.Result = false;
				returnvalue.Message = ex.Message;
				return returnvalue;
			}
		}

        /// <summary>
        /// 查找已经过期认证的，发送短信
        /// </summary>
        public ReturnData AuthExpiredWaringSendSMS(Guid manufacturersId) {
            // Finds this manufacturer's completed authorizations whose end date is less than 30
            // days away and sends each contact phone a fixed reminder text. Feature 913 must be
            // enabled for the manufacturer, and feature 916 chooses between two sending modes.
            var returnValue = new ReturnData();

            var accountBll = new AccountBll();
            if (!accountBll.NonStandardCheckPower(manufacturersId, 913)) {
                returnValue.Result = false;
                returnValue.Message = "厂家暂未开通913非标功能";
                return returnValue;
            }

            // With 916 on, the manufacturer's switches, balance and signature are checked once up
            // front, each message is charged to the manufacturer's own balance row, and each send
            // is logged in SMSLog. With 916 off, there is no check and no charge, and successful
            // sends are logged through SMSLog_Sys.
            bool needManufacturerOpenFeatureIs916 = accountBll.NonStandardCheckPower(manufacturersId, 916);

            string sendType = "SMSToCustomerWxSmallPayAuthExpiredWaring";
            string sendStr = "亲！你的店铺认证即将过期，请尽快办理手续延长店铺认证！";
            string actionName = "经销商认证即将过期";

            if (needManufacturerOpenFeatureIs916) {
              
                //所属发短信规则校验
                ReturnData CheckSendResult = CheckSend(manufacturersId, manufacturersId, sendType);
                // On a failed check only the message is copied into the result; Result is not set
                // here.
                if (!CheckSendResult.Result) {
                   returnValue.Message = CheckSendResult.Message;
                    return returnValue;

                }

            }

            try {
                // These helper fields are created only if they are still null. An instance that
                // already ran another method reuses those helpers, along with the database name
                // they were built with.
                if (smsbalancebll == null) {
                    smsbalancebll = new SMSBalance();
                }
                if (settingbll == null) {
                    this.settingbll = new SystemSettingBll(this._dbName);
                }
                if (companybll == null) {
                    companybll = new CompanyData(this._dbName);
                }
             
                //申请模块
                var wxSmallPayAuthBll = new WxSmallPayAuthBll();

                SMSLog_Sys smslogsysbll = new SMSLog_Sys();
                SMSLog smsLog = new SMSLog(this._dbName);

                // The signature order is the same as in SendSMS, but the setting and the company
                // row are read with the manufacturer as both owner and customer.
                string skey_SignatureName = settingbll.GetModelByCode("SignatureName", manufacturersId, manufacturersId);
                if (string.IsNullOrEmpty(skey_SignatureName)) {
                    var Model_Id = companybll.GetModel(string.Format(" [manufacturersId]='{0}'", manufacturersId));
                    skey_SignatureName = Model_Id != null ? Model_Id.Name : "";
                }
                if (string.IsNullOrEmpty(skey_SignatureName))
                    skey_SignatureName = "订货帮";

                string Content = sendStr + "【" + skey_SignatureName + "】";
                //微信小程序申请微额支付
                if ("SMSToWxSmallPayApply".Equals(sendType)) {
                    Content = sendStr;
                }

                StringBuilder strWhere = new StringBuilder();
                // The filter keeps rows of this manufacturer with State '2' and AuthEndTime before
                // today plus 30 days. It also requires AuthEndTime after 1753-01-01, the SQL
                // Server datetime minimum, which excludes rows holding that minimum value. End
                // dates already in the past also match.
                strWhere.Append(string.Format("ManufacturersId = '{0}'", manufacturersId));
                strWhere.Append(string.Format(" and State='{0}' ", '2'));//认证完成
                strWhere.Append(" and AuthEndTime < DateAdd(dd,30,GETDATE()) ");
                strWhere.Append(" and AuthEndTime > '1753-01-01 00:00:00' ");

                // Without 916, duplicates are filtered in SQL. An authorization is skipped when
                // the SMSLog table already has a successful row whose CustomerId is the
                // authorization ID, with this action code and with Result equal to the end date
                // formatted by CONVERT style 23 (yyyy-mm-dd). An end date that has been moved no
                // longer matches the older row.
                if (!needManufacturerOpenFeatureIs916) {//判断当天经销商，是否已经发送，如果已发送，不再发送
                    strWhere.Append(" and not Exists( select 1 from SMSLog where CustomerId = WxSmallPayAuth.ID and ActionCode='" + sendType +
                        "' and Result = CONVERT(nvarchar(50), WxSmallPayAuth.AuthEndTime, 23) and State = 1) ");
                }

                var data = wxSmallPayAuthBll.GetModelList(strWhere.ToString());
                List<bool> sendResultCollection = new List<bool>();

                foreach (var item in data) {
                    // The authorization ID is stored as the log's CustomerId and the formatted end
                    // date as its Result. Together with the action code and State 1, this is the
                    // duplicate key that both modes test.
                    var systemId = item.ID;
                    var authExpirationDate = Transform.TimeToString(item.AuthEndTime, TimeTransCategory.Day);
                    string received = item.LinkmanPhone;
                    if (needManufacturerOpenFeatureIs916) {
                        // With 916, the duplicate test runs per row in code, against a successful
                        // SMSLog row with the same authorization ID, action code and formatted end
                        // date. A match skips the row before anything is sent or counted.
                        if (smsLog.Exists(string.Format(" CustomerId = '{0}' and ActionCode='{1}' and Result = '{2}' and State = 1"
                                , systemId, sendType, authExpirationDate))) {                          
                            continue;
                           
                        }
                        //发短信
                        ReturnData sendReturnData = SMSHelper.SMSSendContent(received, Content, manufacturersId.ToString());
                        sendResultCollection.Add(sendReturnData.Result);

                        if (sendReturnData.Result) {
                            //减少短信数量
                            string strwhere_smsbalance = string.Format(" ManufacturersId='{0}' and CustomerId='{1}' and Release=1",
                                manufacturersId, manufacturersId);

                            // Charges the manufacturer's own balance row (manufacturer as
                            // customer) by one for each successful send, then writes the SMSLog
                            // row that the duplicate test above looks for. Failed sends are
                            // neither charged nor logged as rows, so they qualify again on a later
                            // run.
                            Model.SMSBalance smsbalancebllModel_smsbalance = smsbalancebll.GetModel(strwhere_smsbalance);
                            smsbalancebllModel_smsbalance.SurplusQty -= 1;
                            smsbalancebllModel_smsbalance.ModifierDate = DateTime.Now;
                            smsbalancebll.Update(smsbalancebllModel_smsbalance);


                            Model.SMSLog smslogbllModel = new Model.SMSLog() {
                                Id = Guid.NewGuid(),
                                ManufacturersId = manufacturersId,
                                CustomerId = systemId,
                                SendTime = DateTime.Now,
                                SendContent = Content,
                                Received = received,
                                Result = authExpirationDate,
                                State = sendReturnData.Result ? 1 : 0,
                                Times = 1,
                                Description = "扣除厂家短信",
                                ActionCode = sendType,
                                ActionName = actionName
                            };
                            //添加发送记录
                            if (!smsLog.Add(smslogbllModel)) {
                                // A failed log insert is only reported. The charge already made
                                // stays, and the loop moves on to the next authorization.
                                ExceptionHandler.HandleException($"厂家MID；{manufacturersId} 经销商{systemId}, 添加短信发送记录和更新剩余条数发生错误");
                            }
                        }
                        else {
                            ExceptionHandler.HandleException($"厂家MID；{manufacturersId} 经销商{systemId}, 短信发送失败，{sendReturnData.Message}");
                        }
                       
                    }
                    else {
                        //发短信
                        ReturnData sendReturnData = SMSHelper.SMSSendContent(received, Content, manufacturersId.ToString());
                        // Without 916, sends are not charged, and only successful ones get an
                        // SMSLog_Sys row.
                        sendResultCollection.Add(sendReturnData.Result);
                        //添加发送日志

                        if (sendReturnData.Result) {
//添加发送日志
                            Model.SMSLog_Sys smslogsysModel = new Model.SMSLog_Sys() {
                                Id = Guid.NewGuid(),
                                ManufacturersId = manufacturersId,
                                CustomerId = systemId,
                                SendTime = DateTime.Now,
                                SendContent = Content,
                                Received = received,
                                Result = authExpirationDate,
                                State = sendReturnData.Result ? 1 : 0,
                                Times = 1,
                                Description = "不扣取短信条数，直接发送短信",
                                ActionCode = sendType,
                                ActionName = actionName
                            };
                            //添加发送记录
                            if (!smslogsysbll.Add(smslogsysModel)) {
                                ExceptionHandler.HandleException($"厂家MID；{manufacturersId} 经销商{systemId},添加短信发送记录错误");
                            }

                        }
                        else {
                           
                            ExceptionHandler.HandleException($"厂家MID；{manufacturersId} 经销商{systemId}, 短信发送失败，{sendReturnData.Message}");
                        }

                    }
                }

                // Result is true whenever the loop finishes, even if individual sends failed; the
                // counts are in Message. Example: three sends with two successes report a total of
                // 3, 2 succeeded and 1 failed. If nothing matched, or every match was skipped as a
                // duplicate, the no-data message is used.
                returnValue.Result = true;
                returnValue.Message = data.Count == 0 || sendResultCollection.Count == 0? "暂无需要执行的数据" : $"共发送短信{sendResultCollection.Count}条，成功{sendResultCollection.Count(x => x)}条，失败{sendResultCollection.Count(x => !x)}条";


              


            }
            catch (Exception ex) {
                // An exception stops the remaining rows. Sends already made keep their charges and
                // log rows.
                returnValue.Result = false;
                returnValue.Message = $"厂家MID：{manufacturersId}，发送短信异常，{sendType}" ;
                ExceptionHandler.HandleException(returnValue.Message + ex.Message + ex.StackTrace);
                return returnValue;
            }
            return returnValue;
        }

        /// <summary>
        /// 订单短信发送 废弃(以用于订单)
        /// </summary>
        /// <param name="manufacturersId">厂家ID</param>
        /// <param name="affidataId">客户ID</param>
        /// <param name="sendType">发送短信类型</param>
        /// <param name="orderModel">订单表对象</param>
        /// <param name="dicothervalue">附加短信扩展参数</param>
        public ReturnData OrderSendSMS(Guid manufacturersId, Guid affidataId, string sendType, Model.OrderData orderModel, Dictionary<string, string> dicothervalue = null)
		{
			// Sends one order notification to the contact phone of the order's customer.
			// Placeholder values are built from the current order, stock-out, logistics or payment
			// records, depending on the code.
			customerBll = new CustomerDataBll(this._dbName);
			logisticsBll = new LogisticsDataBll(this._dbName);
			logisticscompanybll = new LogisticsCompanyDataBll(this._dbName);
			orderbll = new OrderDataBll(this._dbName);
			stockoutdetailbll = new StockOutDetailBll(this._dbName);
			orderdetailbll = new OrderDetailBll(this._dbName);
			plmidBll = new Product_logistics_mid(this._dbName);
			proceedsBll = new ProceedsDataBll(this._dbName);
			settingbll = new SystemSettingBll(this._dbName);

			ReturnData returnvalue = new ReturnData
			{
				Result = true
			};

			//业务模板描述
			string smsdesc = settingbll.GetSMSTemplatePropertiesDesc(sendType).Title;
			// A null order argument becomes an empty OrderData, whose default Id then fails the
			// lookup below. Only the Id of the passed object is used; the order itself is reloaded
			// from the database.
			orderModel = (orderModel == null ? new Model.OrderData() : orderModel);
			Model.OrderData orderbllModel = orderbll.GetModel(orderModel.Id);
			if (orderbllModel == null || orderbllModel.Id == 0)
			{
				returnvalue.Result = false;
				returnvalue.Message = "发送失败";
				ExceptionHandler.HandleException(string.Format("{0}发送信息失败(订单信息有误)", smsdesc));
				return returnvalue;
			}

			// The switch and balance check runs after the order lookup and before any customer or
			// detail query. SendSMS repeats it later, just before sending.
			ReturnData returntmp = CheckSend(manufacturersId, affidataId, sendType);// 发短信验证
			if (!returntmp.Result)
			{
				returnvalue.Result = false;
				returnvalue.Message = returntmp.Message;
				return returnvalue;
			}

			try
			{
				//接收信息对象
				Model.CustomerData customerModel = customerBll.GetModel(orderbllModel.CustomerId);
				// The customer is the one recorded on the reloaded order, not the affidataId
				// argument, which is used only for the checks and the balance.
				if (customerModel == null || customerModel.Id == Guid.Empty)//1.判断客户
				{
					returnvalue.Result = false;
					returnvalue.Message = string.Format("订单号：{0} {1}发送信息失败(客户不能为空)", orderbllModel.OrderNo, smsdesc);
					ExceptionHandler.HandleException(string.Format("订单号：{0} {1}发送信息失败(客户不能为空)", orderbllModel.OrderNo, smsdesc));
					return returnvalue;
				}

				//其他接收手机号
				string otherphone1 = "";
				// Despite their names, the otherphone values carry placeholder text such as the
				// logistics company name, the tracking number or the payment number, with "无"
				// filled in when a value is missing.
				string otherphone2 = "";
				string otherphone3 = "";
				// pstr stays empty for codes the switch does not list, so their template is sent
				// without any substitution.
				string[] pstr = new string[0];

				//是否出货完成
				bool isrsdotcomp = true; //设置为true，部分出货提示语变为已
				switch (sendType)
				{
					// These five codes need only the order number, as placeholder {0}.
					case "SMSToCustomerProxyCreateOrderCheck"://代客下单,
						pstr = new string[] { orderbllModel.OrderNo };  
						break;
					case "SMSToCustomerCancelOrderCheck":
						pstr = new string[] { orderbllModel.OrderNo };  
						break;
					case "SMSToCustomerNullifyOrderCheck":
						pstr = new string[] { orderbllModel.OrderNo };  
						break;
					case "SMSToCustomerAfterOrderCheck":
						pstr = new string[] { orderbllModel.OrderNo };  
						break;
					case "SMSToCustomerFinanceOrderCheck":
						pstr = new string[] { orderbllModel.OrderNo };  
						break;
					case "SMSToCustomerOutPutOrderCheck":
						//出库数量比较订单数量
						IList<View_StockOutDetail> sodlist = stockoutdetailbll.GetListModelByView(string.Format(" [OrderId]={0} and [BillStatusId]={1}", orderbllModel.Id, (int)BillStatusEnum.StockOut));
						// The stock-out quantity is the sum of Qty over this order's stock-out
						// detail rows in stock-out status, and the ordered quantity is the sum of
						// OrderCount over the order's detail rows. Both lists must be non-empty
						// before they are compared. Example: 6 stocked out against 10 ordered
						// gives 6 >= 10 false, so {0} becomes the order number plus " 部分".
						IList<Model.Order_product_mid> odlist = odlist = orderdetailbll.GetOrderDetailList(string.Format(" orderId={0}", orderbllModel.Id));
						if (sodlist != null && sodlist.Count > 0 && odlist != null && odlist.Count > 0)
						{
							isrsdotcomp = sodlist.Sum(sd => sd.Qty) >= odlist.Sum(od => od.OrderCount);
						}
						pstr = new string[] { orderbllModel.OrderNo + (isrsdotcomp ? " 已经" : " 部分") };
						break;
					case "SMSToCustomerAfterShipments":
						// The logistics company ID comes from dicothervalue["LogisticsCompany"],
						// converted with Transform.TransInt64, with "0" when the key is absent. If
						// no company row with Id above zero is found, both the company-name and
						// tracking-number placeholders become "无". Otherwise the tracking number
						// comes from "LogisticsNo", with "无" when it is missing or empty.
						Model.LogisticsCompanyData shlc = logisticscompanybll.GetModel(Transform.TransInt64(dicothervalue != null && dicothervalue.ContainsKey("LogisticsCompany") ? dicothervalue["LogisticsCompany"] : "0"));
						if (shlc == null || shlc.Id <= 0)
						{
							otherphone1 = "无";
							otherphone2 = "无";
						}
						else
						{
							otherphone1 = shlc.Name;
							otherphone2 = (dicothervalue != null && dicothervalue.ContainsKey("LogisticsNo") ? dicothervalue["LogisticsNo"] : "无");
							otherphone2 = string.IsNullOrEmpty(otherphone2) ? "无" : otherphone2;
						}

						// The shipped quantity sums OutputCount over the released
						// product-logistics rows of each released logistics record of this order
						// whose state is above Delivery. It is compared with the ordered total
						// only when the order has detail rows; with no detail rows the suffix
						// stays " 已经".
						List<Model.LogisticsData> loglist1 = logisticsBll.GetModelList(string.Format("[orderId]={0} AND state>{1} AND [Release]=1", orderbllModel.Id, (int)OrderStateEnum.Delivery));
						decimal loglistQty1 = 0;
						foreach (Model.LogisticsData loglist1Model in loglist1)
						{
							List<Model.Product_logistics_mid> loglist2 = plmidBll.GetModelList(string.Format("[LogisticsId]={0} AND [Release]=1", loglist1Model.Id));
							foreach (Model.Product_logistics_mid loglist2Model in loglist2)
							{
								loglistQty1 += loglist2Model.OutputCount;
							}
						}
						//出库数量比较订单数量
						odlist = odlist = orderdetailbll.GetOrderDetailList(string.Format(" orderId={0}", orderbllModel.Id));
						if (odlist != null && odlist.Count > 0)
						{
							isrsdotcomp = loglistQty1 >= odlist.Sum(od => od.OrderCount);
						}
						// Placeholders: {0} is the order number with its suffix, {1} the company
						// name and {2} the tracking number.
						pstr = new string[] { orderbllModel.OrderNo + (isrsdotcomp ? " 已经" : " 部分"), otherphone1, otherphone2 };
						break;
					case "SMSToCustomerReceiveCheck":
						// Same as the shipment case, except that logistics records count only when
						// their state is above Receive.
						Model.LogisticsCompanyData rclc = logisticscompanybll.GetModel(Transform.TransInt64(dicothervalue != null && dicothervalue.ContainsKey("LogisticsCompany") ? dicothervalue["LogisticsCompany"] : "0"));
						if (rclc == null || rclc.Id <= 0)
						{
							otherphone1 = "无";
							otherphone2 = "无";
						}
						else
						{
							otherphone1 = rclc.Name;
							otherphone2 = (dicothervalue != null && dicothervalue.ContainsKey("LogisticsNo") ? dicothervalue["LogisticsNo"] : "无");
							otherphone2 = string.IsNullOrEmpty(otherphone2) ? "无" : otherphone2;
						}

						List<Model.LogisticsData> loglist2_ = logisticsBll.GetModelList(string.Format("[orderId]={0} AND state>{1} AND [Release]=1", orderbllModel.Id, (int)OrderStateEnum.Receive));
						decimal loglistQty2 = 0;
						foreach (Model.LogisticsData loglist1Model in loglist2_)
						{
							List<Model.Product_logistics_mid> loglist2 = plmidBll.GetModelList(string.Format("[LogisticsId]={0} AND [Release]=1", loglist1Model.Id));
							foreach (Model.Product_logistics_mid loglist2Model in loglist2)
							{
								loglistQty2 += loglist2Model.OutputCount;
							}
						}
						//出库数量比较订单数量
						odlist = odlist = orderdetailbll.GetOrderDetailList(string.Format(" orderId={0}", orderbllModel.Id));
						if (odlist != null && odlist.Count > 0)
						{
							isrsdotcomp = loglistQty2 >= odlist.Sum(od => od.OrderCount);
						}
						pstr = new string[] { orderbllModel.OrderNo + (isrsdotcomp ? " 已经" : " 部分"), otherphone1, otherphone2 };
						break;
					case "SMSToCustomerAfterProceedsCheck":
						// The paid amount sums Money over the released proceeds rows of this
						// manufacturer and order whose state is Review or Payment. It and the
						// order's NewSumPrice are both rounded to two decimals before comparing.
						// Example: 300.00 + 200.00 = 500.00 against 800.00 gives " 部分"; when there
						// are no such rows the suffix stays " 已经".
						List<Model.ProceedsData> prolist = proceedsBll.GetModelList(string.Format(" [Release]=1 AND [ManufacturersId]='{0}' AND [OrderId]={1} AND ([State]={2} OR [State]={3})",
							manufacturersId, orderbllModel.Id, (int)ProceedsStateEnum.Review, (int)ProceedsStateEnum.Payment));

						if (prolist != null && prolist.Count > 0)
						{
							isrsdotcomp = Transform.TransDecimalRound(prolist.Sum(p => p.Money).ToString(), 2) >= Transform.TransDecimalRound(orderbllModel.NewSumPrice.ToString(), 2);
						}
						// {1} is the payment number from dicothervalue["PaymentNo"], with "无" when
						// the key is absent or the value is empty.
						otherphone1 = (dicothervalue != null && dicothervalue.ContainsKey("PaymentNo") ? dicothervalue["PaymentNo"] : "无");
						otherphone1 = string.IsNullOrEmpty(otherphone1) ? "无" : otherphone1;
						pstr = new string[] { orderbllModel.OrderNo + (isrsdotcomp ? " 已经" : " 部分"), otherphone1 };
						break;
					default:
						break;
				}

				// The template overload fills the placeholders and passes the text to the
				// six-argument SendSMS, which runs CheckSend again before charging and logging.
				returnvalue = SendSMS(manufacturersId, affidataId, sendType, customerModel.LinkmanPhone, pstr);
				if (!returnvalue.Result)
					ExceptionHandler.HandleException(string.Format("订单号：{0} {1}发送信息失败({2})", orderbllModel.OrderNo, smsdesc, returnvalue.Message));
			}
			catch (Exception ex)
			{
				returnvalue.Result = false;
				returnvalue.Message = ex.Message;
				ExceptionHandler.HandleException(ex);
			}
			// Any success message from the lower layers is replaced with the fixed success text,
			// while failures keep their own message.
			if (returnvalue.Result)
				returnvalue.Message = "发送成功";
			return returnvalue;
		}

        /// <summary>
        /// 订货平台的订单发送短信  20160303
        /// </summary>
        /// <param name="manufacturersId">厂家ID</param>
        /// <param name="affidataId">客户ID</param>
        /// <param name="sendType">发送短信类型</param>
        /// <param name="orderModel">订单表对象</param>
        /// <param name="dicothervalue">附加短信扩展参数</param>
        public ReturnData OrderSendSMS_C(Guid manufacturersId, Guid affidataId, string sendType, Model.OrderData orderModel, Dictionary<string, string> dicothervalue = null)
        {
            // Sends an order notification to staff instead of the customer. Recipients are the
            // customer's own salesperson and/or whoever StaffDataBll.SetTargetReceiveStaff adds,
            // and each one gets the same filled template.
            customerBll = new CustomerDataBll(this._dbName);
            logisticsBll = new LogisticsDataBll(this._dbName);
            logisticscompanybll = new LogisticsCompanyDataBll(this._dbName);
            orderbll = new OrderDataBll(this._dbName);
            orderdetailbll = new OrderDetailBll(this._dbName);
            plmidBll = new Product_logistics_mid(this._dbName);
            proceedsBll = new ProceedsDataBll(this._dbName);
            settingbll = new SystemSettingBll(this._dbName);
            staffbll = new StaffDataBll(this._dbName);
            stockoutdetailbll = new StockOutDetailBll(this._dbName);

            ReturnData returnvalue = new ReturnData
            {
                Result = true
            };

            //业务模板描述
            string smsdesc = settingbll.GetSMSTemplatePropertiesDesc(sendType).Title;
            orderModel = (orderModel == null ? new Model.OrderData() : orderModel);
            Model.OrderData orderbllModel = orderbll.GetModel(orderModel.Id);
            // Unlike OrderSendSMS, this method rejects any order Id of zero or below.
            if (orderbllModel == null || orderbllModel.Id <= 0)
            {
                returnvalue.Result = false;
                returnvalue.Message = "发送失败";
                ExceptionHandler.HandleException(string.Format("{0}发送信息失败(订单信息有误)", smsdesc));
                return returnvalue;
            }

			// bIsSendStaff records whether the code's own check passed and decides whether
			// SetTargetReceiveStaff is consulted. bIsSendOneStaff records whether the staff-level
			// check for the two single-recipient codes passed and decides whether the customer's
			// salesperson is added.
			bool bIsSendStaff = false;//发送业务员短信
			bool bIsSendOneStaff = false;//发送一个业务员的短信
			ReturnData returncheck = CheckSend(manufacturersId, affidataId, sendType);// 发短信验证
			bIsSendStaff = returncheck.Result;

			//客户订单通知客服自定义短信发送验证
			if (sendType == "SMSToOneAfterCustomerOrder" || sendType == "SMSToOneCancelOrder")
			{
				ReturnData returnSaleSMS = new ReturnData() { Result = true };//业务员的短信
				if (sendType == "SMSToOneAfterCustomerOrder")
				{
					returnSaleSMS = CheckSend(manufacturersId, affidataId, "SMSToStaffAfterCustomerOrder");
				}
				else
				{
					returnSaleSMS = CheckSend(manufacturersId, affidataId, "SMSToStaffCancelOrder");
				}

				// If either check passes, sending goes ahead. If both fail, the message from the
				// first check is returned.
				bIsSendOneStaff = returnSaleSMS.Result;
				if (bIsSendOneStaff)
				{
					returncheck.Result = true;
				}
			}

            if (!returncheck.Result)
            {
                returnvalue.Result = false;
                returnvalue.Message = returncheck.Message;
                return returnvalue;
            }

            try
            {
                //接收信息对象
                Model.CustomerData customerModel = customerBll.GetModel(orderbllModel.CustomerId);
                if (customerModel == null || customerModel.Id == Guid.Empty)//1.判断客户
                {
                    returnvalue.Result = false;
                    returnvalue.Message = string.Format("订单号：{0} {1}发送信息失败(客户不能为空)", orderbllModel.OrderNo, smsdesc);
                    ExceptionHandler.HandleException(string.Format("订单号：{0} {1}发送信息失败(客户不能为空)", orderbllModel.OrderNo, smsdesc));
                    return returnvalue;
                }

				List<Model.StaffData> staffdata = new List<Model.StaffData>();//接收人的信息对象
				//处理接收人

				if (bIsSendOneStaff)
				{
					if (sendType == "SMSToOneAfterCustomerOrder" || sendType == "SMSToOneCancelOrder")
					{
						// The salesperson is loaded by the customer's StaffId. A missing
						// salesperson is fatal only when the code's own check failed, because
						// SetTargetReceiveStaff is then skipped and no one else could be added.
						Model.StaffData sdata = staffbll.GetModel(string.Format(" Id='{0}'", customerModel.StaffId));
						if (!bIsSendStaff)
						{
							if (sdata == null || sdata.Id == Guid.Empty)//2.判断归属业务
							{
								returnvalue.Result = false;
								returnvalue.Message = string.Format("订单号：{0} {1}发送信息失败(客户关联的业务员不能为空)", orderbllModel.OrderNo, smsdesc);
								ExceptionHandler.HandleException(string.Format("订单号：{0} {1}发送信息失败(客户关联的业务员不能为空)", orderbllModel.OrderNo, smsdesc));
								return returnvalue;
							}
						}

						if (sdata != null)
						{
							staffdata.Add(sdata);
						}
					}
				}

				if (bIsSendStaff)
				{
					// SetTargetReceiveStaff receives the shared list and the customer and can add
					// recipients to it. The count check that follows rejects the send if the list
					// is still empty.
					staffbll.SetTargetReceiveStaff(sendType, affidataId, customerModel, staffdata, true);
				}
                if (staffdata.Count <= 0)
                {
                    returnvalue.Result = false;
                    returnvalue.Message = string.Format("订单号：{0} {1}发送信息失败(收信人不能为空)", orderbllModel.OrderNo, smsdesc);
                    ExceptionHandler.HandleException(string.Format("订单号：{0} {1}发送信息失败(收信人不能为空)", orderbllModel.OrderNo, smsdesc));
                    return returnvalue;
                }


                //其他接收手机号
                string otherphone1 = "";
                string otherphone2 = "";
                string otherphone3 = "";
                string[] pstr = new string[0];

                //是否出货完成
                bool isrsdotcomp = true; //设置为true，部分出货提示语变为已
                switch (sendType)
                {
                    // Staff notifications put the customer name in {0} and the order number in
                    // {1}.
                    case "SMSToStaffAfterCustomerOrder":
                        pstr = new string[] { customerModel.CustomerName,orderbllModel.OrderNo};
                        break;
                    case "SMSToOneAfterCustomerOrder":
                        pstr = new string[] { customerModel.CustomerName, orderbllModel.OrderNo };
                        break;
                    case "SMSToStaffCancelOrder":
                        pstr = new string[] { customerModel.CustomerName, orderbllModel.OrderNo };
                        break;
                    case "SMSToOneCancelOrder":
                        pstr = new string[] { customerModel.CustomerName, orderbllModel.OrderNo };
                        break;
					case "SMSToOneAfterCustomerPayment":
						List<Model.ProceedsData> prolist = proceedsBll.GetModelList(string.Format(" [Release]=1 AND [ManufacturersId]='{0}' AND [OrderId]={1} AND ([State]={2} OR [State]={3})",
							manufacturersId, orderbllModel.Id, (int)ProceedsStateEnum.Review, (int)ProceedsStateEnum.Payment));

						if (prolist != null && prolist.Count > 0)
						{
							isrsdotcomp = Transform.TransDecimalRound(prolist.Sum(p => p.Money).ToString(), 2) >= Transform.TransDecimalRound(orderbllModel.NewSumPrice.ToString(), 2);
						}
						otherphone1 = (dicothervalue != null && dicothervalue.ContainsKey("PaymentNo") ? dicothervalue["PaymentNo"] : "无");
						otherphone1 = string.IsNullOrEmpty(otherphone1) ? "无" : otherphone1;
						// For payments the completion suffix goes on the customer name, not the
						// order number: {0} is the customer name plus suffix, {1} the order number
						// and {2} the payment number.
						pstr = new string[] { customerModel.CustomerName + (isrsdotcomp ? " 已经" : " 部分"), orderbllModel.OrderNo, otherphone1 };
						break;
                    case "SMSToOneCheckOrder":
                        pstr = new string[] { customerModel.CustomerName, orderbllModel.OrderNo };
                        break;
                    case "SMSToOneFinanceOrder":
                        pstr = new string[] { customerModel.CustomerName, orderbllModel.OrderNo };
                        break;
                    case "SMSToOneOutPutOrder":
                        //出库数量比较订单数量
                        IList<View_StockOutDetail> sodlist = stockoutdetailbll.GetListModelByView(string.Format(" [OrderId]={0} and [BillStatusId]={1}", orderbllModel.Id, (int)BillStatusEnum.StockOut));
                        IList<Model.Order_product_mid> odlist = odlist = orderdetailbll.GetOrderDetailList(string.Format(" orderId={0}", orderbllModel.Id));
                        if (sodlist != null && sodlist.Count > 0 && odlist != null && odlist.Count > 0)
                        {
                            isrsdotcomp = sodlist.Sum(sd => sd.Qty) >= odlist.Sum(od => od.OrderCount);
                        }
                        // Here the suffix goes on the order number: {0} is the customer name and
                        // {1} the order number plus suffix.
                        pstr = new string[] { customerModel.CustomerName, orderbllModel.OrderNo + (isrsdotcomp ? " 已经" : " 部分") };
                        break;
                    case "SMSToOneShipmentsOrder":
                        Model.LogisticsCompanyData shlc = logisticscompanybll.GetModel(Transform.TransInt64(dicothervalue != null && dicothervalue.ContainsKey("LogisticsCompany") ? dicothervalue["LogisticsCompany"] : "0"));
                        if (shlc == null || shlc.Id <= 0)
                        {
                            otherphone1 = "无";
                            otherphone2 = "无";
                        }
                        else
                        {
                            otherphone1 = shlc.Name;
                            otherphone2 = (dicothervalue != null && dicothervalue.ContainsKey("LogisticsNo") ? dicothervalue["LogisticsNo"] : "无");
                            otherphone2 = string.IsNullOrEmpty(otherphone2) ? "无" : otherphone2;
                        }

                        List<Model.LogisticsData> loglist1 = logisticsBll.GetModelList(string.Format("[orderId]={0} AND state>{1} AND [Release]=1", orderbllModel.Id, (int)OrderStateEnum.Delivery));
                        decimal loglistQty1 = 0;
                        foreach (Model.LogisticsData loglist1Model in loglist1)
                        {
                            List<Model.Product_logistics_mid> loglist2 = plmidBll.GetModelList(string.Format("[LogisticsId]={0} AND [Release]=1", loglist1Model.Id));
                            foreach (Model.Product_logistics_mid loglist2Model in loglist2)
                            {
                                loglistQty1 += loglist2Model.OutputCount;
                            }
                        }
                        //出库数量比较订单数量
                        odlist = odlist = orderdetailbll.GetOrderDetailList(string.Format(" orderId={0}", orderbllModel.Id));
                        if (odlist != null && odlist.Count > 0)
                        {
                            isrsdotcomp = loglistQty1 >= odlist.Sum(od => od.OrderCount);
                        }
                        // {0} is the customer name, {1} the order number plus suffix, {2} the
                        // company name and {3} the tracking number.
                        pstr = new string[] { customerModel.CustomerName, orderbllModel.OrderNo + (isrsdotcomp ? " 已经" : " 部分"), otherphone1, otherphone2 };
                        break;
                    case "SMSToOneReceiveOrder":
                        Model.LogisticsCompanyData rclc = logisticscompanybll.GetModel(Transform.TransInt64(dicothervalue != null && dicothervalue.ContainsKey("LogisticsCompany") ? dicothervalue["LogisticsCompany"] : "0"));
                        if (rclc == null || rclc.Id <= 0)
                        {
                            otherphone1 = "无";
                            otherphone2 = "无";
                        }
                        else
                        {
                            otherphone1 = rclc.Name;
                            otherphone2 = (dicothervalue != null && dicothervalue.ContainsKey("LogisticsNo") ? dicothervalue["LogisticsNo"] : "无");
                            otherphone2 = string.IsNullOrEmpty(otherphone2) ? "无" : otherphone2;
                        }

                        List<Model.LogisticsData> loglist2_ = logisticsBll.GetModelList(string.Format("[orderId]={0} AND state>{1} AND [Release]=1", orderbllModel.Id, (int)OrderStateEnum.Receive));
                        decimal loglistQty2 = 0;
                        foreach (Model.LogisticsData loglist1Model in loglist2_)
                        {
                            List<Model.Product_logistics_mid> loglist2 = plmidBll.GetModelList(string.Format("[LogisticsId]={0} AND [Release]=1", loglist1Model.Id));
                            foreach (Model.Product_logistics_mid loglist2Model in loglist2)
                            {
                                loglistQty2 += loglist2Model.OutputCount;
                            }
                        }
                        //出库数量比较订单数量
                        odlist = odlist = orderdetailbll.GetOrderDetailList(string.Format(" orderId={0}", orderbllModel.Id));
                        if (odlist != null && odlist.Count > 0)
                        {
                            isrsdotcomp = loglistQty2 >= odlist.Sum(od => od.OrderCount);
                        }
                        // Receipt differs from shipment: the suffix is appended to the customer
                        // name without a leading space, and logistics records count when their
                        // state is above Receive.
                        pstr = new string[] { customerModel.CustomerName + (isrsdotcomp ? "已经" : "部分"), orderbllModel.OrderNo, otherphone1, otherphone2 };
                        break;
                    case "SMSToOneAfterCustomerReturnOrder":
                        pstr = new string[] { customerModel.CustomerName, orderbllModel.OrderNo};
                        break;
                    case "SMSToCustomerRechagreCheck":
                        otherphone1 = (dicothervalue != null && dicothervalue.ContainsKey("PaymentNo") ? dicothervalue["PaymentNo"] : "无");
                        otherphone1 = string.IsNullOrEmpty(otherphone1) ? "无" : otherphone1;
                        // The recharge confirmation uses only {0} for the customer name and {1}
                        // for the payment number; no order data is read.
                        pstr = new string[] { customerModel.CustomerName, otherphone1 };
                        break;
                    default:
                        break;
                }

                foreach (var item in staffdata)
                {
                    // Each recipient gets a separate template lookup, check, charge and log row.
                    // returnvalue is overwritten on every pass, so the method's result reflects
                    // the last recipient, and earlier failures are reported only through
                    // ExceptionHandler.
                    returnvalue = SendSMS(manufacturersId, affidataId, sendType, item.Phone, pstr);
                    if (!returnvalue.Result)
                        ExceptionHandler.HandleException(string.Format("订单号：{0} {1}发送信息失败({2})", orderbllModel.OrderNo, smsdesc, returnvalue.Message));
                }
            }
            catch (Exception ex)
            {
                returnvalue.Result = false;
                returnvalue.Message = ex.Message;
                ExceptionHandler.HandleException(ex);
            }
            if (returnvalue.Result)
                returnvalue.Message = "发送成功";
            return returnvalue;
        }

        /// <summary>
        /// 订货平台的收款流水发送短信  20160303
        /// </summary>
        /// <param name="sendType">发送短信类型</param>
        /// <param name="customerId">客户ID</param>
        /// <param name="dicothervalue">附加短信扩展参数</param>
        public ReturnData ProceedsSendSMS_C(Guid manufacturersId, Guid affidataId, string sendType, Guid customerId, Dictionary<string, string> dicothervalue)
        {
            // Sends a payment-flow notification to the given customer's contact phone. No order is
            // involved; the only extra value is the payment number from dicothervalue.
            customerBll = new CustomerDataBll(this._dbName);
            logisticsBll = new LogisticsDataBll(this._dbName);
            logisticscompanybll = new LogisticsCompanyDataBll(this._dbName);
            orderbll = new OrderDataBll(this._dbName);
            orderdetailbll = new OrderDetailBll(this._dbName);
            plmidBll = new Product_logistics_mid(this._dbName);
            proceedsBll = new ProceedsDataBll(this._dbName);
            settingbll = new SystemSettingBll(this._dbName);
            staffbll = new StaffDataBll(this._dbName);
            stockoutdetailbll = new StockOutDetailBll(this._dbName);

            ReturnData returnvalue = new ReturnData
            {
                Result = true
            };

            //业务模板描述
            string smsdesc = settingbll.GetSMSTemplatePropertiesDesc(sendType).Title;
            // The check runs before the customer lookup, so a disabled code returns without
            // touching customer data.
            ReturnData returncheck = CheckSend(manufacturersId, affidataId, sendType);// 发短信验证
            if (!returncheck.Result)
            {
                returnvalue.Result = false;
                returnvalue.Message = returncheck.Message;
                return returnvalue;
            }

            try
            {
                Model.CustomerData customerModel = customerBll.GetModel(customerId);
                if (customerModel == null || customerModel.Id == Guid.Empty)//1.判断客户
                {
                    returnvalue.Result = false;
                    returnvalue.Message = string.Format("{0}发送信息失败(客户不能为空)", smsdesc);
                    ExceptionHandler.HandleException(string.Format("{0}发送信息失败(客户不能为空)", smsdesc));
                    return returnvalue;
                }

                //其他接收手机号
                string otherphone1 = "";
                string[] pstr = new string[0];


                otherphone1 = (dicothervalue != null && dicothervalue.ContainsKey("PaymentNo") ? dicothervalue["PaymentNo"] : "无");
                otherphone1 = string.IsNullOrEmpty(otherphone1) ? "无" : otherphone1;

                // The recharge-check code gets the payment number as {0}. Every other code gets a
                // fixed lead-in text as {0} and the payment number as {1}.
                if (sendType == "SMSToCustomerRechagreCheck")
                {
                    pstr = new string[] { otherphone1 };
                }
                else
                {
                    pstr = new string[] { "您刚刚", otherphone1 };
                }

                // The message goes to the customer's LinkmanPhone and is charged to the balance
                // selected by CheckSend for manufacturersId and affidataId.
                returnvalue = SendSMS(manufacturersId, affidataId, sendType, customerModel.LinkmanPhone, pstr);
                if (!returnvalue.Result)
                    ExceptionHandler.HandleException(string.Format("{0}发送信息失败({1})", smsdesc, returnvalue.Message));
            }
            catch (Exception ex)
            {
                returnvalue.Result = false;
                returnvalue.Message = ex.Message;
                ExceptionHandler.HandleException(ex);
            }
            if (returnvalue.Result)
                returnvalue.Message = "发送成功";
            return returnvalue;
        }

        /// <summary>
        /// 订货平台的客户注册 20160303
        /// </summary>
        /// <param name="gManufacturersId">厂家ID</param>
        /// <param name="gAffidataId">客户ID</param>
        /// <param name="gCustomerId">客户对象ID</param>
        public ReturnData SMSToCustomerRegister(Guid gManufacturersId, Guid gAffidataId, Guid gCustomerId)
        {
            // Notifies staff that a customer has registered, with the customer's contact phone as
            // the only placeholder. The recipients come from StaffDataBll.SetReceiveStaff.
            customerBll = new CustomerDataBll(this._dbName);
            settingbll = new SystemSettingBll(this._dbName);
            staffbll = new StaffDataBll(this._dbName);

            ReturnData returnvalue = new ReturnData
            {
                Result = true
            };

            //业务类型
            string sendType = "SMSToCustomerRegister";

            //业务模板描述
            string smsdesc = settingbll.GetSMSTemplatePropertiesDesc(sendType).Title;
            ReturnData returncheck = CheckSend(gManufacturersId, gAffidataId, sendType);// 发短信验证
            if (!returncheck.Result)
            {
                returnvalue.Result = false;
                returnvalue.Message = returncheck.Message;
                return returnvalue;
            }

            try
            {
                Model.CustomerData customerModel = customerBll.GetModel(gCustomerId);
                if (customerModel == null || customerModel.Id == Guid.Empty)//1.判断客户
                {
                    returnvalue.Result = false;
                    returnvalue.Message = string.Format("{0}发送信息失败(客户不能为空)", smsdesc);
                    ExceptionHandler.HandleException(string.Format("{0}发送信息失败(客户不能为空)", smsdesc));
                    return returnvalue;
                }

                //员工
                List<Model.StaffData> staffdata = new List<Model.StaffData>();
                // SetReceiveStaff fills staffdata in place, and this method reads only each
                // entry's Phone from it.
                staffbll.SetReceiveStaff("SMSToCustomerRegister", gAffidataId, customerModel, staffdata, true, false, false);//接收人的信息对象

                string[] pstr = new string[] { customerModel.LinkmanPhone };
                string ContentSign = string.Empty;
                foreach (var item in staffdata)
                {
                    // The text is built once, on the first recipient, through GetSendSMSTemplate,
                    // which can fall back to the system default template. It is retried for later
                    // recipients only while it is still empty. The six-argument SendSMS is then
                    // called directly, bypassing the template overload. With no recipients nothing
                    // is sent and Result stays true.
                    if (string.IsNullOrEmpty(ContentSign))
                    {
                        ContentSign = GetSendSMSTemplate(gManufacturersId, gAffidataId, sendType, pstr);
                    }
                    if (!string.IsNullOrEmpty(ContentSign))
                    {
                        returnvalue = SendSMS(gManufacturersId, gAffidataId, sendType, item.Phone, string.Empty, ContentSign);
                        if (!returnvalue.Result)
                            ExceptionHandler.HandleException(string.Format("{0}发送信息失败({1})", smsdesc, returnvalue.Message));
                    }
                    else
                    {
                        // An empty template is only reported: this recipient gets nothing and
                        // Result is left unchanged.
                        ExceptionHandler.HandleException("发送失败，获取模板异常。请联系管理员！");
                    }
                }
            }
            catch (Exception ex)
            {
                returnvalue.Result = false;
                returnvalue.Message = ex.Message;
                ExceptionHandler.HandleException(ex);
            }
            if (returnvalue.Result)
                returnvalue.Message = "发送成功";
            return returnvalue;
        }

        /// <summary>
        /// 订货平台的加盟，联盟申请通知 20170720
        /// </summary>
        /// <param name="gManufacturersId">厂家ID</param>
        /// <param name="gAffidataId">客户ID</param>
        /// <param name="gJoinInfoId">加盟信息ID</param>
        public ReturnData SMSToCustomerLeague(Guid gManufacturersId, Guid gAffidataId, Guid gJoinInfoId, Guid gReferrerId)
        {
            // Notifies staff about a join or league application, with the applicant's mobile
            // number as {0}. The referrer, if found, receives it alongside whoever
            // SetTargetReceiveStaff adds.
            customerBll = new CustomerDataBll(this._dbName);
            settingbll = new SystemSettingBll(this._dbName);
            staffbll = new StaffDataBll(this._dbName);
            joinInfoBll = new JoinInfo(_dbName);//加盟，联盟信息

            ReturnData returnvalue = new ReturnData
            {
                Result = true
            };

            //业务类型
            string sendType = "SMSToCustomerLeague";

            //业务模板描述
            string smsdesc = settingbll.GetSMSTemplatePropertiesDesc(sendType).Title;
            ReturnData returncheck = CheckSend(gManufacturersId, gAffidataId, sendType);// 发短信验证
            if (!returncheck.Result)
            {
                returnvalue.Result = false;
                returnvalue.Message = returncheck.Message;
                return returnvalue;
            }

            try
            {
                //加盟信息
                var joinInfo = joinInfoBll.GetModel(gJoinInfoId);
                // The application record must exist with a non-empty Id before any recipient is
                // chosen.
                if (joinInfo == null || joinInfo.Id == Guid.Empty)
                {
                    returnvalue.Result = false;
                    returnvalue.Message = string.Format("{0}发送信息失败(没有获取到加盟信息)", smsdesc);
                    ExceptionHandler.HandleException(string.Format("{0}发送信息失败(没有获取到加盟信息)", smsdesc));
                    return returnvalue;
                }

                //员工
                List<Model.StaffData> staffdata = new List<Model.StaffData>();
                // The referrer is looked up by staff ID and added first, but only when a row with
                // a non-empty Id comes back.
                var sdata = staffbll.GetModel(string.Format(" Id='{0}'", gReferrerId));
                if (sdata != null && sdata.Id!=Guid.Empty)
                {
                    staffdata.Add(sdata);//接收人的信息对象
                }

                // No customer object is passed here, and the last flag is false, unlike in the
                // order and recharge methods.
                staffbll.SetTargetReceiveStaff(sendType, gAffidataId, null, staffdata, false);
                if (staffdata.Count <= 0)
                {
                    returnvalue.Result = false;
                    returnvalue.Message = string.Format("{0}发送信息失败(收信人不能为空)", smsdesc);
                    ExceptionHandler.HandleException(string.Format("{0}发送信息失败(收信人不能为空)", smsdesc));
                    return returnvalue;
                }

                string[] pstr = new string[] { joinInfo.Mobile.ToString() };
                // The template is built once and reused for every recipient, as in
                // SMSToCustomerRegister, with each send going straight to the six-argument
                // SendSMS.
                string ContentSign = string.Empty;
                foreach (var item in staffdata)
                {
                    if (string.IsNullOrEmpty(ContentSign))
                    {
                        ContentSign = GetSendSMSTemplate(gManufacturersId, gAffidataId, sendType, pstr);
                    }
                    if (!string.IsNullOrEmpty(ContentSign))
                    {
                        returnvalue = SendSMS(gManufacturersId, gAffidataId, sendType, item.Phone, string.Empty, ContentSign);
                        if (!returnvalue.Result)
                            ExceptionHandler.HandleException(string.Format("{0}发送信息失败({1})", smsdesc, returnvalue.Message));
                    }
                    else
                    {
                        ExceptionHandler.HandleException("发送失败，获取模板异常。请联系管理员！");
                    }
                }
            }
            catch (Exception ex)
            {
                returnvalue.Result = false;
                returnvalue.Message = ex.Message;
                ExceptionHandler.HandleException(ex);
            }
            if (returnvalue.Result)
                returnvalue.Message = "发送成功";
            return returnvalue;
        }

		/// <summary>
		/// 短信模板获取
		/// </summary>
		/// <param name="manufacturersId">厂家ID(数据归属)</param>
		/// <param name="affidataId">客户ID</param>
		/// <param name="sendType">发送短信类型</param>
		/// <param name="placeholders">扩展字段(替换Template中的占位符)</param>
		public string GetSendSMSTemplate(Guid manufacturersId, Guid affidataId, string sendType, string[] placeholders)
		{
			// Returns the filled template text without sending it. It tries the released template
			// row for this manufacturer, resolved customer and code first, then the MsgContent
			// from SystemSettingBll.GetSMSTemplatePropertiesDesc. The result can be null or empty
			// when neither source has text, and callers test it with IsNullOrEmpty.
			smstemplate = new SMSTemplate(this._dbName);

			ReturnData returnvalue = new ReturnData();

			Guid gIdAffidataId = (Guid.Empty == affidataId ? manufacturersId : affidataId);
			string content = string.Empty;
			try
			{
				string strwhere = string.Format(" ManufacturersId='{0}' and CustomerId='{1}' and TemplateCode='{2}'" +
					" and Release=1", manufacturersId, gIdAffidataId, (sendType ?? string.Empty).Replace("'", "''"));

                content = smstemplate.GetModel(strwhere)?.MsgContent;
				if (string.IsNullOrEmpty(content))
				{
                    // This SystemSettingBll is built with the parameterless constructor, not with
                    // the instance's database name.
                    SystemSettingBll bll = new SystemSettingBll();
					content = bll.GetSMSTemplatePropertiesDesc(sendType)?.MsgContent;
				}

                if(!string.IsNullOrEmpty(content))
                {
					// Uses the same positional {i} replacement as the template SendSMS. It runs
					// only when some text was found, so Replace is never called on a null string.
					for (int i = 0; i < placeholders.Length; i++)
					{
						content = content.Replace("{" + i + "}", placeholders[i]);
					}
				}

				return content;
			}
			catch (Exception err)
			{
				// On an exception the text is returned as far as it got: unreplaced if the failure
				// came before the loop, partly replaced if it came during the loop.
				ExceptionHandler.HandleException("获取短信模板异常："+err);
				return content;
			}


		}

        /// <summary>
        /// 订货平台的充值获取短信 20160303
        /// </summary>
        /// <param name="customerId">客户ID</param> 
        /// <param name="dicothervalue">附加短信扩展参数</param>
        public ReturnData RechargeSendSMS(Guid manufacturersId, Guid affidataId, Guid customerId, Dictionary<string, string> dicothervalue)
        {
            // Sends the recharge confirmation to the customer's contact phone with the payment
            // number as {0}. The code is fixed, so the caller cannot choose the template.
            customerBll = new CustomerDataBll(this._dbName);
            settingbll = new SystemSettingBll(this._dbName);

            ReturnData returnvalue = new ReturnData
            {
                Result = true
            };

            //业务类型
            string sendType = "SMSToCustomerAfterRechargeCheck";

            //业务模板描述
            string smsdesc = settingbll.GetSMSTemplatePropertiesDesc(sendType).Title;
            ReturnData returncheck = CheckSend(manufacturersId, affidataId, sendType);// 发短信验证
            if (!returncheck.Result)
            {
                returnvalue.Result = false;
                returnvalue.Message = returncheck.Message;
                return returnvalue;
            }

            try
            {
                // The recipient is the customer passed as customerId, which can differ from
                // affidataId; affidataId still selects the settings, template and balance.
                Model.CustomerData customerModel = customerBll.GetModel(customerId);
                if (customerModel == null || customerModel.Id == Guid.Empty)//1.判断客户
                {
                    returnvalue.Result = false;
                    returnvalue.Message = string.Format("{0}发送信息失败(客户不能为空)", smsdesc);
                    ExceptionHandler.HandleException(string.Format("{0}发送信息失败(客户不能为空)", smsdesc));
                    return returnvalue;
                }

                string otherphone1 = (dicothervalue != null && dicothervalue.ContainsKey("PaymentNo") ? dicothervalue["PaymentNo"] : "无");
                otherphone1 = string.IsNullOrEmpty(otherphone1) ? "无" : otherphone1;
                string[] pstr = new string[] { otherphone1 };

                // The send goes through the template overload, which checks again, signs, charges
                // and logs.
                returnvalue = SendSMS(manufacturersId, affidataId, sendType, customerModel.LinkmanPhone, pstr);
                if (!returnvalue.Result)
                    ExceptionHandler.HandleException(string.Format("{0}发送信息失败({1})", smsdesc, returnvalue.Message));
            }
            catch (Exception ex)
            {
                returnvalue.Result = false;
                returnvalue.Message = ex.Message;
                ExceptionHandler.HandleException(ex);
            }
            if (returnvalue.Result)
                returnvalue.Message = "发送成功";
            return returnvalue;
        }

        /// <summary>
        /// /订货平台的充值获取短信(客户充值，通知业务员和业务联系人) 20160303
        /// </summary>
        /// <param name="customerId">客户ID</param> 
        /// <param name="dicothervalue">附加短信扩展参数</param>
        public ReturnData RechargeSendSMS_C(Guid manufacturersId, Guid affidataId, Guid customerId, Dictionary<string, string> dicothervalue)
        {
            // Sends a recharge notice to the staff picked by SetTargetReceiveStaff, with {0} as
            // the customer name and {1} as the payment number. An empty recipient list fails
            // before any send.
            customerBll = new CustomerDataBll(this._dbName);
            settingbll = new SystemSettingBll(this._dbName);
            staffbll = new StaffDataBll(this._dbName);

            ReturnData returnvalue = new ReturnData
            {
                Result = true
            };

            //业务类型
            string sendType = "SMSToOneAfterCustomeRrecharge";

            //业务模板描述
            string smsdesc = settingbll.GetSMSTemplatePropertiesDesc(sendType).Title;
            ReturnData returncheck = CheckSend(manufacturersId, affidataId, sendType);// 发短信验证
            if (!returncheck.Result)
            {
                returnvalue.Result = false;
                returnvalue.Message = returncheck.Message;
                return returnvalue;
            }

            try
            {
                Model.CustomerData customerModel = customerBll.GetModel(customerId);
                if (customerModel == null || customerModel.Id == Guid.Empty)//1.判断客户
                {
                    returnvalue.Result = false;
                    returnvalue.Message = string.Format("{0}发送信息失败(客户不能为空)", smsdesc);
                    ExceptionHandler.HandleException(string.Format("{0}发送信息失败(客户不能为空)", smsdesc));
                    return returnvalue;
                }

                //业务员
                List<Model.StaffData> staffdata = new List<Model.StaffData>();
                // The list starts empty, so every recipient here comes from SetTargetReceiveStaff.
                staffbll.SetTargetReceiveStaff(sendType, affidataId, customerModel, staffdata, true);
                if (staffdata.Count <= 0)
                {
                    returnvalue.Result = false;
                    returnvalue.Message = string.Format("{0}发送信息失败(收信人不能为空)", smsdesc);
                    ExceptionHandler.HandleException(string.Format("{0}发送信息失败(收信人不能为空)", smsdesc));
                    return returnvalue;
                }

                string otherphone1 = (dicothervalue != null && dicothervalue.ContainsKey("PaymentNo") ? dicothervalue["PaymentNo"] : "无");
                otherphone1 = string.IsNullOrEmpty(otherphone1) ? "无" : otherphone1;

                string[] pstr = new string[] { customerModel.CustomerName, otherphone1 };
                //发送短信
                foreach (var item in staffdata)
                {
                    // As in OrderSendSMS_C, each send overwrites returnvalue, so the returned
                    // result is that of the last recipient.
                    returnvalue = SendSMS(manufacturersId, affidataId, sendType, item.Phone, pstr);
                    if (!returnvalue.Result)
                        ExceptionHandler.HandleException(string.Format("{0}发送信息失败({1})", smsdesc, returnvalue.Message));
                }
            }
            catch (Exception ex)
            {
                returnvalue.Result = false;
                returnvalue.Message = ex.Message;
                ExceptionHandler.HandleException(ex);
            }
            if (returnvalue.Result)
                returnvalue.Message = "发送成功";
            return returnvalue;
        }

        /// <summary>
        /// 发送业务员拜访系统
        /// </summary>
        /// <param name="planReminds"></param>
        public ReturnData VisitPlanSMS(List<PlanRemind> planReminds)
        {
            // Sends visit reminders in batches grouped by manufacturer and customer ID, so
            // CheckSend runs once per group rather than once per reminder.
            customerBll = new CustomerDataBll(this._dbName);
            settingbll = new SystemSettingBll(this._dbName);
            staffbll = new StaffDataBll(this._dbName);

            var returnvalue = new ReturnData();
            returnvalue.Result = true;

            //分组
            var planGrouping = from c in planReminds group c by new { manufacturersId = c.manufacturersId, affidataId = c.affidataId } into newc
                               select new { mid = newc.Key.manufacturersId,aid=newc.Key.affidataId, list = newc };

            foreach (var item in planGrouping.ToList())
            {
                // A group that fails the check is recorded and skipped, and the remaining groups
                // still send.
                var checkrtn = CheckSend(item.mid, item.aid, "SMSToOneStaffVisitRemind");
                if (!checkrtn.Result)
                {
                    returnvalue.Result = false;
                    returnvalue.Message = checkrtn.Message;
                    continue;
                }

                try
                {
                    string _sendType = "SMSToOneStaffVisitRemind";//发送短信类型

                    foreach (var plan in item.list)
                    {
                        string[] _sendstr = new string[] { plan.time,plan.name };
                        // {0} is the plan time and {1} the name. When the group has no template of
                        // its own, the template overload falls back to the SMSHelper descriptor
                        // for this code. Each call overwrites returnvalue, including a failure
                        // recorded by an earlier group. Example: group A fails its check and group
                        // B sends successfully, so the method returns Result true with the success
                        // message.
                        returnvalue = SendSMS(item.mid, item.aid, _sendType, plan.phone, _sendstr);
                        if (!returnvalue.Result)
                            ExceptionHandler.HandleException(string.Format("{0}发送信息失败({1})，号码：{2}", "拜访计划提醒", returnvalue.Message, plan.phone));
                    }
                }
                catch (Exception ex)
                {
                    returnvalue.Result = false;
                    returnvalue.Message = ex.Message;
                    ExceptionHandler.HandleException(ex);
                }
                if (returnvalue.Result)
                    returnvalue.Message = "发送成功";
            }

            // With an empty input list no group runs, Result stays true and Message is left unset.
            return returnvalue;
        }
    }
}
