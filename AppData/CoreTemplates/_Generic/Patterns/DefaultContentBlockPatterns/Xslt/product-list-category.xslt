<?xml version="1.0" encoding="utf-8"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
	<xsl:template match="product-list-category">
		<div class="product-list {local-name()}">
			<xsl:for-each select="items/product-item">
				<div class="product">
					<xsl:apply-templates select="thumbnail-image"/>
					<h3><xsl:value-of select="name"/></h3>
					<div class="price"><xsl:value-of select="price"/></div>
				</div>
			</xsl:for-each>
			<xsl:if test="not(items/product-item)">
				<p><xsl:value-of select="empty-list-message"/></p>
			</xsl:if>
		</div>
	</xsl:template>
</xsl:stylesheet>
